using UnityEngine;
using System.Collections.Generic;
using System.Linq;


/// <summary>
/// 퀘스트 Json 데이터 
/// 퀘스트표 
/// ClearGoal 프로젝트별로 다름.
/// </summary>
[System.Serializable]
public class Quest
{
	public string questID;			// 퀘스트 ID
    public string clearGoal;
    public string stageTag;            // 보정을 위한 스테이지 태그
	public bool clear;			// 완료여부
}

/// <summary>
/// 개발시 퀘스트 전체 리스트를 보여주기위해.
/// </summary>
[System.Serializable]
public class QuestView
{
    public string questID;			// 퀘스트 ID
    public bool isClear;			// 완료여부
    public string desText;
    public string desTextDialogue;
    public string desTextOther;			
}

/// <summary>
/// 퀘스트 매니져 (기존 유저 저장할때 퀘스트 로직을 타도록)
/// 사용자 Savedata에 퀘스트 진행사항 추가
/// </summary>
public class QuestManager : MonoBehaviour {
	
	/// <summary>
	/// 개발시 DBRoader에서 배열 받아서 여기에 넣기.
	/// </summary>
	public QuestView[] viewQuestsClear;
	
	/// <summary>
	/// 실제 로직에서 사용할 배열. 
	/// </summary>
	public List<Quest> questList;

    #region singleton 
    private static QuestManager instance_ = null;
    public static QuestManager Instance
    {
        get
        {
            return instance_;
        }
    }

    static void Load(GameObject go)
    {
        instance_ = go.GetComponent<QuestManager>();
    }
    #endregion

    /// <summary>
    /// Rebuilds both lists from the quest table with every quest uncleared; indices of questList
    /// and viewQuestsClear match one to one.
    /// </summary>
    public void Init()
    {
        Load(this.gameObject);

        if(questList == null)
        {
            questList = new List<Quest>();
        }
        else
        {
            questList.Clear();
        }

        Google2u.QuestList questListDB = DBRoader.Instance.GetQuestListDB();

        viewQuestsClear = new QuestView[questListDB.rowNames.Length];
        for (int i = 0; i < questListDB.rowNames.Length; i++)
        {
            Quest newQuestData = new Quest();

			newQuestData.questID = questListDB.rowNames[i];
            newQuestData.clearGoal = questListDB.GetRow(newQuestData.questID).ClearGoal;
            newQuestData.stageTag = questListDB.GetRow(newQuestData.questID).StageTag;
            
            newQuestData.clear = false;

			viewQuestsClear[i] = new QuestView();
			viewQuestsClear[i].questID = newQuestData.questID;
			viewQuestsClear[i].isClear = newQuestData.clear;
            viewQuestsClear[i].desText = questListDB.GetRow(newQuestData.questID).DesText;
            viewQuestsClear[i].desTextDialogue = questListDB.GetRow(newQuestData.questID).ResultDesText_Dialogue;
            viewQuestsClear[i].desTextOther = questListDB.GetRow(newQuestData.questID).ResultDesText_Other;			

            questList.Add(newQuestData);

        }
    }

	/// <summary>
	/// 현재 유저의 퀘스트 리스트 정보를 넘겨준다.
	/// </summary>
	/// <returns>The list.</returns>
	public List<Quest> GetList()
	{
		return questList;
	}
	
    /// <summary>
    /// Quest Json Parse to List and Save Manager List (Load Userdata)
    /// </summary>
	public void SetList(List<Quest> _questlist)
	{
        // Reset first so entries absent from the saved list keep their table defaults.
        Init();

		if(_questlist == null)
		{
			return;
		}
		else
		{
			// Copied by ID, so a save made before table rows were added or reordered lands on its
			// own quests; a saved quest the table no longer holds is dropped.
			for(int i = 0; i < _questlist.Count; i++)
			{
				int index = questList.FindIndex(t => t.questID == _questlist[i].questID);
				if(index >= 0)
				{
					questList[index] = _questlist[i];
				}
			}
		}


        ResetQuestViewInfo();
	}

    /// <summary>
    /// 퀘스트 ID로 해당퀘스트를 찾는다. (없으면 null)
    /// </summary>
    /// <returns>The quest.</returns>
    /// <param name="questId">Quest identifier.</param>
    public Quest GetQuest(string questId)
    {
        if(string.IsNullOrEmpty(questId))
        {
            return null;
        }
        return questList.Where(t => t.questID.Equals(questId)).FirstOrDefault<Quest>();
    }

    /// <summary>
    /// 특정 퀘스트가 끝났는지 검사
    /// </summary>
    /// <returns><c>true</c>, if clear quest was ised, <c>false</c> otherwise.</returns>
    /// <param name="questId">Quest identifier.</param>
    public bool IsClearQuest(string questId)
    {
        Quest quest = GetQuest(questId);
        if (quest == null)
        {
            Utility.LogError("Not Found Quest:" + questId);
            return false;
        }
        return quest.clear;
    }

	/// <summary>
	/// 퀘스트 뷰 초기화
	/// </summary>
	public void ResetQuestViewInfo()
	{
		for(int i = 0; i < questList.Count; i++)
		{
			// Relies on viewQuestsClear being at least as long as questList, which Init ensures.
			viewQuestsClear[i].isClear = questList[i].clear;
		}
	}

	/// <summary>
	///	뷰 완료여부 세이브 데이터 커스텀마이징
	/// </summary>
	public void SetQuestForViewList()
	{
		Utility.Log("updateQuest");
		
		// Quest 정보 업데이트 
		for(int i = 0; i < questList.Count; i++)
		{
			// Copies the inspector view back, letting clear flags edited during development go
			// into the save.
			questList[i].clear = viewQuestsClear[i].isClear;
		}
	}
    /// <summary>
    /// Clears the quest.
    /// </summary>
    /// <returns><c>true</c>, if quest was cleared, <c>false</c> otherwise.</returns>
    /// <param name="clearQuestId">Quest identifier.</param>
	public bool ClearQuest(string clearQuestId)
	{
        if(string.IsNullOrEmpty(clearQuestId))
        {
            return false;
        }

        // With duplicate IDs only the first is marked clear.
        Quest quest = questList.Where(t => t.questID.Equals(clearQuestId)).FirstOrDefault<Quest>();
        if (quest == null)
        {
            Utility.LogError("Not Found QuestID :" + clearQuestId);
            return false;
        }

        // The sound is optional; the quest is marked clear even without an AudioManager.
        if(AudioManager.Instance != null)
        {
            AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.CLEAR_QUEST);
        }

        quest.clear = true;
        ResetQuestViewInfo();
     
		return true;
	}  
}
