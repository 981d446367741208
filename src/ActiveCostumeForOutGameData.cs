using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Swaps a character's costume by the number of cleared games (out-of-game data). Each
/// AutoChangeCostume row whose CheckName is this object's check name shows the child named
/// ChangeName and hides the child named PrevName once ApplicationManager.gameClearCount reaches
/// ClearGame, and the reverse below it.
/// </summary>
public class ActiveCostumeForOutGameData : MonoBehaviour
{
	/// <summary>
	/// Empty uses the object's own name.
	/// </summary>
	[SerializeField]
	private string checkName = string.Empty;

	void OnEnable()
	{
		ResetCostume();
	}

	/// <summary>
	/// Applies the clear count to every active costume object, after the count changes.
	/// </summary>
	public static void ResetAllCostumeObject()
	{
		ActiveCostumeForOutGameData[] costumeArray = Object.FindObjectsOfType<ActiveCostumeForOutGameData>();
		if (costumeArray == null)
		{
			return;
		}

		for (int i = 0; i < costumeArray.Length; i++)
		{
			costumeArray[i].ResetCostume();
		}
	}

	private void ResetCostume()
	{
		if (DBRoader.Instance == null || DBRoader.Instance.GetAutoChangeCostume() == null)
		{
			Utility.LogError("Not Found AutoChangeCostume DB");
			return;
		}

		string costumeName = string.IsNullOrEmpty(checkName) ? this.gameObject.name : checkName;
		List<Google2u.AutoChangeCostumeRow> rows = DBRoader.Instance.GetAutoChangeCostume().Rows;
		for (int i = 0; i < rows.Count; i++)
		{
			if (rows[i] == null || !costumeName.Equals(rows[i].CheckName))
			{
				continue;
			}

			bool isChange = ApplicationManager.gameClearCount >= rows[i].ClearGame;
			SetChildActive(rows[i].PrevName, !isChange);
			SetChildActive(rows[i].ChangeName, isChange);
		}
	}

	private void SetChildActive(string childName, bool isActive)
	{
		if (string.IsNullOrEmpty(childName))
		{
			return;
		}

		Transform child = FindChild(this.transform, childName);
		if (child == null)
		{
			Utility.LogError("Not Found Costume Object : " + childName);
			return;
		}
		child.gameObject.SetActive(isActive);
	}

	private static Transform FindChild(Transform parent, string childName)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name.Equals(childName))
			{
				return child;
			}

			Transform found = FindChild(child, childName);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}
}
