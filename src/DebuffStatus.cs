using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The active debuffs of one character. Each debuff is a Debuff child object of the character and
/// has a DebuffIcon, made from the prefab at DebuffIconPrefabPath, under the HUD parent given to
/// Init. A debuff already active is started again when its table row allows overlap, and refused
/// otherwise.
/// </summary>
public class DebuffStatus : MonoBehaviour
{
	private const string DebuffIconPrefabPath = "Prefab/UI/DebuffIcon";

	/// <summary>
	/// Spacing of the icons, laid out in a row from the left of the HUD parent.
	/// </summary>
	private const float IconGapX = 70.0f;

	private Transform uiParent;
	private CharStatus owner;
	private GameObject debuffIconPrefab;

	/// <summary>
	/// In the order the debuffs were added, which is the order saved with the game.
	/// </summary>
	private List<Debuff> debuffList = new List<Debuff>();

	public void Init(Transform uiParent, CharStatus owner)
	{
		this.uiParent = uiParent;
		this.owner = owner;

		if (uiParent == null)
		{
			Utility.LogError("Not Found Debuff Ui Parent");
		}

		debuffIconPrefab = Resources.Load(DebuffIconPrefabPath) as GameObject;
		if (debuffIconPrefab == null)
		{
			Utility.LogError("Not Found DebuffIcon Prefab : " + DebuffIconPrefabPath);
		}
	}

	/// <summary>
	/// Drops entries whose object was destroyed from outside (a character destroyed with its
	/// children).
	/// </summary>
	private void RemoveDestroyedDebuff()
	{
		for (int i = debuffList.Count - 1; i >= 0; i--)
		{
			if (debuffList[i] == null)
			{
				debuffList.RemoveAt(i);
			}
		}
	}

	private Debuff FindDebuff(Debuff.E_Debuff eDebuff)
	{
		RemoveDestroyedDebuff();

		for (int i = 0; i < debuffList.Count; i++)
		{
			if (debuffList[i].debuffType == eDebuff)
			{
				return debuffList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Is that debuff active.
	/// </summary>
	public bool GetDebuff(Debuff.E_Debuff eDebuff)
	{
		return FindDebuff(eDebuff) != null;
	}

	/// <summary>
	/// Starts the debuff with its icon. Returns false for None, for an active debuff whose row does
	/// not allow overlap, or when no icon can be made (Debuff.End needs one).
	/// </summary>
	public bool AddDebuff(Debuff.E_Debuff eDebuff)
	{
		if (eDebuff == Debuff.E_Debuff.None)
		{
			return false;
		}

		Debuff activeDebuff = FindDebuff(eDebuff);
		if (activeDebuff != null)
		{
			if (!activeDebuff.IsDebuffOverLap())
			{
				Utility.Log("Debuff Not OverLap : " + eDebuff.ToString());
				return false;
			}

			// Overlap starts the same debuff again: its timer and icon fade restart.
			activeDebuff.StopCoroutine("DebuffCoroutine");
			activeDebuff.DebuffStart();
			Utility.Log("Debuff OverLap : " + eDebuff.ToString());
			return true;
		}

		DebuffIcon debuffIcon = CreateDebuffIcon(eDebuff);
		if (debuffIcon == null)
		{
			return false;
		}

		Debuff debuff = Debuff.GetDebuffInstance(owner, this.gameObject, eDebuff, debuffIcon);
		if (debuff == null)
		{
			Destroy(debuffIcon.gameObject);
			return false;
		}

		// Listed before it starts, so GetDebuff is already true inside its start event.
		debuffList.Add(debuff);
		ResetIconPosition();

		debuff.DebuffStart();
		Utility.Log("Add Debuff : " + eDebuff.ToString());
		return true;
	}

	private DebuffIcon CreateDebuffIcon(Debuff.E_Debuff eDebuff)
	{
		if (uiParent == null || debuffIconPrefab == null)
		{
			Utility.LogError("Not Create DebuffIcon : " + eDebuff.ToString());
			return null;
		}

		GameObject goIcon = NGUITools.AddChild(uiParent.gameObject, debuffIconPrefab);
		goIcon.name = "DebuffIcon_" + eDebuff.ToString();

		DebuffIcon debuffIcon = goIcon.GetComponent<DebuffIcon>();
		if (debuffIcon == null)
		{
			Utility.LogError("Not Found DebuffIcon Component : " + DebuffIconPrefabPath);
			Destroy(goIcon);
		}
		return debuffIcon;
	}

	/// <summary>
	/// Icons of the active debuffs, in order, from the left of the HUD parent.
	/// </summary>
	private void ResetIconPosition()
	{
		if (uiParent == null)
		{
			return;
		}

		int index = 0;
		for (int i = 0; i < debuffList.Count; i++)
		{
			if (debuffList[i] == null || debuffList[i].debuffIcon == null)
			{
				continue;
			}
			debuffList[i].debuffIcon.transform.localPosition = new Vector3(IconGapX * index, 0.0f, 0.0f);
			index++;
		}
	}

	/// <summary>
	/// Ends the debuff: isCure fades its icon out and runs the cure reaction, otherwise the icon
	/// goes at once. False when it was not active.
	/// </summary>
	public bool RemoveDebuff(Debuff.E_Debuff eDebuff, bool isCure)
	{
		Debuff debuff = FindDebuff(eDebuff);
		if (debuff == null)
		{
			return false;
		}

		// Unlisted before End, so a removal reached again from its end event finds nothing.
		debuffList.Remove(debuff);
		debuff.End(isCure);
		Destroy(debuff.gameObject);
		ResetIconPosition();

		Utility.Log("Remove Debuff : " + eDebuff.ToString() + " / Cure : " + isCure.ToString());
		return true;
	}

	/// <summary>
	/// The icons are on the HUD, which outlives the character: they go with it (a dead player left
	/// for the title or a load).
	/// </summary>
	private void OnDestroy()
	{
		for (int i = 0; i < debuffList.Count; i++)
		{
			if (debuffList[i].debuffIcon != null)
			{
				Destroy(debuffList[i].debuffIcon.gameObject);
			}
		}
	}

	public List<Debuff.E_Debuff> GetDebuffEnumList()
	{
		RemoveDestroyedDebuff();

		List<Debuff.E_Debuff> eDebuffList = new List<Debuff.E_Debuff>();
		for (int i = 0; i < debuffList.Count; i++)
		{
			eDebuffList.Add(debuffList[i].debuffType);
		}
		return eDebuffList;
	}

	/// <summary>
	/// Ends every debuff without cure, so their effects on the character are undone too.
	/// </summary>
	public void DebuffListClear()
	{
		List<Debuff.E_Debuff> eDebuffList = GetDebuffEnumList();
		for (int i = 0; i < eDebuffList.Count; i++)
		{
			RemoveDebuff(eDebuffList[i], false);
		}
	}

	public void AddListDebuff(List<Debuff.E_Debuff> eDebuffList)
	{
		if (eDebuffList == null)
		{
			return;
		}

		for (int i = 0; i < eDebuffList.Count; i++)
		{
			AddDebuff(eDebuffList[i]);
		}
	}
}
