/*
 * Keeps the run-time list of achievements built from the achievement table, whether each one is
 * cleared, and a bool array mirroring those flags by position. Init must run first, because it
 * publishes the instance and rebuilds the list with every achievement uncleared. SetList then
 * overlays saved entries, and AddClear marks one achievement both in the list and in the
 * out-of-game save data before writing the save. ResetViewInfo copies the flags into the mirror
 * array after each change.
 */
using Google2u;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Achievement
{
	public string id;

	public AchievementListRow row;

	public bool clear;
}
public class AchievementManager : MonoBehaviour
{
	public List<Achievement> Achi_List;

	public bool[] viewAchievements;

	private static AchievementManager instance_;

	/// <summary>
	/// Stays null until Init has run on this component.
	/// </summary>
	public static AchievementManager Instance
	{
		get
		{
			return instance_;
		}
	}

	private static void Load(GameObject go)
	{
		instance_ = go.GetComponent<AchievementManager>();
	}

	public void Init()
	{
		Load(base.gameObject);
		Achi_List = new List<Achievement>();
		AchievementList achievementListDB = DBRoader.Instance.GetAchievementListDB();
		// The array is sized from the table here, and later changes replace list entries without
		// adding any, so list index i pairs with array index i.
		viewAchievements = new bool[achievementListDB.rowNames.Length];
		for (int i = 0; i < achievementListDB.rowNames.Length; i++)
		{
			Achievement achievement = new Achievement();
			achievement.id = achievementListDB.rowNames[i];
			achievement.row = achievementListDB.GetRow(achievement.id);
			achievement.clear = false;
			viewAchievements[i] = achievement.clear;
			Achi_List.Add(achievement);
		}
	}

	/// <summary>
	/// Builds a separate list of uncleared entries in the caller's list, creating it if null, and
	/// never touches Achi_List. If the table is missing it returns false with the list left empty.
	/// </summary>
	public bool GetTempAchiveList(ref List<Achievement> achiList)
	{
		if (achiList == null)
		{
			achiList = new List<Achievement>();
		}
		else
		{
			achiList.Clear();
		}
		AchievementList achievementListDB = DBRoader.Instance.GetAchievementListDB();
		if (achievementListDB == null)
		{
			return false;
		}
		for (int i = 0; i < achievementListDB.rowNames.Length; i++)
		{
			Achievement achievement = new Achievement();
			achievement.id = achievementListDB.rowNames[i];
			achievement.row = achievementListDB.GetRow(achievement.id);
			achievement.clear = false;
			achiList.Add(achievement);
		}
		return true;
	}

	public List<Achievement> GetList()
	{
		return Achi_List;
	}

	public void SetList(List<Achievement> _achi_list)
	{
		// Init wipes all clears first, then saved entries replace DB entries by ID and by
		// reference, so a save made before rows were added or reordered lands on its own entries;
		// a saved entry the DB no longer holds is dropped.
		Init();
		if (_achi_list == null)
		{
			return;
		}
		for (int i = 0; i < _achi_list.Count; i++)
		{
			int index = Achi_List.FindIndex(t => t.id == _achi_list[i].id);
			if (index >= 0)
			{
				Achi_List[index] = _achi_list[i];
			}
		}
		ResetViewInfo();
	}

	public bool CheckClear(string id)
	{
		if (string.IsNullOrEmpty(id))
		{
			return false;
		}
		// Ids are matched with ordinal, case-sensitive string equality.
		Achievement achievement = Achi_List.FirstOrDefault((Achievement t) => t.id.Equals(id));
		if (achievement == null)
		{
			Utility.LogError("Not Found Achievement :" + id);
			return false;
		}
		return achievement.clear;
	}

	public void AddClear(string id)
	{
		Achievement achievement = Achi_List.FirstOrDefault((Achievement t) => t.id.Equals(id));
		if (achievement != null)
		{
			achievement.clear = true;
			ResetViewInfo();
		}
		// The save data is still updated and written when the id is not in Achi_List. If the saved
		// list is null, the in-memory clear stays but nothing is saved.
		DataManager.OutGameSaveData loadOutGameData = DataManager.Instance.GetLoadOutGameData();
		if (loadOutGameData.AchievementList == null)
		{
			Utility.LogError("OutGameData Achi List Null");
			return;
		}
		Achievement savedAchievement = loadOutGameData.AchievementList.FirstOrDefault((Achievement t) => t.id.Equals(id));
		if (savedAchievement != null)
		{
			savedAchievement.clear = true;
		}
		DataManager.Instance.SaveOutGameData(loadOutGameData);
	}

	public void ResetViewInfo()
	{
		if (Achi_List == null)
		{
			return;
		}
		for (int i = 0; i < Achi_List.Count; i++)
		{
			viewAchievements[i] = Achi_List[i].clear;
		}
	}
}
