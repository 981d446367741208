/*
 * Destroys a list of scene objects, and then itself, once a given quest is cleared. The targets
 * and the quest ID come from the inspector or the setters before EventStart is called. EventStart
 * launches a coroutine that checks QuestManager every 0.1 s until the quest is cleared, or goes
 * ahead at once if no quest ID is set.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class DestroyForQuestEvent : MonoBehaviour
{
    [SerializeField] List<GameObject> destroyList;          //Destroyを行うObject
    [SerializeField] string destroyCheckQuestId;            //destroyの指定になるQuestID

    public void SetDestroyQuestId(string _destroyCheckQuestId)
    {
        destroyCheckQuestId = _destroyCheckQuestId;
    }

    public void AddDestroyObject( GameObject go )
    {
        if( go == null )
        {
            Utility.LogError("destroyObject == null");
            return;
        }

        if( destroyList == null )
        {
            destroyList = new List<GameObject>();
        }

        destroyList.Add(go);
    }

    public void AddDestroyObject( List<GameObject> goList )
    {
        if( goList == null )
        {
            Utility.LogError("destroyObject == null");
            return;
        }

        // This overload replaces the current list instead of appending to it, so it warns when
        // targets that were not yet destroyed would be dropped.
        if( destroyList != null && destroyList.Count > 0 )
        {
            Utility.LogWarning("Not Clear DestroyList remainCount :" + destroyList.Count );
        }

        destroyList = goList;
    }

    public void EventStart()
    {
        StartCoroutine(DestroyCoroutine());
    }

    IEnumerator DestroyCoroutine()
    {
        bool destroyEvent = false;

        if( string.IsNullOrEmpty( destroyCheckQuestId )){
            destroyEvent = true;
        }

        while( destroyEvent == false )
        {
            // The wait comes before the first check, so even a quest that is already cleared takes
            // at least 0.1 s.
            yield return new WaitForSeconds(0.1f);
            if(QuestManager.Instance.IsClearQuest(destroyCheckQuestId))
            {
                destroyEvent = true;
            }
        }

        for( int i = 0; i < destroyList.Count; i++ )
        {
            Destroy(destroyList[i]);
        }

        destroyList.Clear();

        // Destroying its own object ends the event, so each instance runs the destruction once.
        Destroy(gameObject);
    }
}
