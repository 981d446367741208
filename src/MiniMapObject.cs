/*
 * Shows a minimap marker for a map object and places it by the player's position. Init must run
 * first. It caches the object's BoxCollider, finds the scene object whose name matches mapName,
 * finds a child UISprite (inactive ones included), then shows or hides that sprite by quest
 * progress. GetMiniMapPosition later reads the cached collider and the found map object to turn
 * the player's x position across the map into an x position across this object.
 */
using UnityEngine;

public class MiniMapObject : MonoBehaviour {

    [SerializeField]
    private string mapName = string.Empty;

    [SerializeField]
    private string startQuestViewQuestIds; 
   
    [SerializeField]
    private string endQuestViewQuestIds; 

    BoxCollider boxCollider = null;
    UISprite questSprite = null;
    GameObject goMap = null;


    public void SetMapName( string _mapName )
    {
        mapName = _mapName;
    }


    /// <summary>
    /// Falls back to this GameObject's own name when mapName was never set. GameObject.Find then
    /// needs a scene object with exactly that name, or goMap stays null.
    /// </summary>
    public void Init()
    {
        boxCollider = gameObject.GetComponent<BoxCollider>();

        if( string.IsNullOrEmpty(mapName) )
            mapName = this.gameObject.name;

        goMap = GameObject.Find(mapName);   
        questSprite = gameObject.GetComponentInChildren<UISprite>(true);

        ActiveQuest();
    }


    /// <summary>
    /// Hides the sprite first, so it stays hidden when both lists are empty.
    /// </summary>
    void ActiveQuest()
    {
        if( null == questSprite )
            return; 

        questSprite.gameObject.SetActive( false );

        // The two lists are read pairwise; entry i of the end list closes entry i of the start
        // list, and a start entry with no end entry is never closed.
        if( true == string.IsNullOrEmpty(startQuestViewQuestIds) && true == string.IsNullOrEmpty(endQuestViewQuestIds) )
            return;

        string[] startQuestIds = startQuestViewQuestIds.Split(',');     
        string[] endQuestIds = endQuestViewQuestIds.Split(',');
        int length = startQuestIds.Length; 

        bool endQuestClear = false; 
        bool questView = false;
        // Entries whose start quest isn't cleared leave questView as it was, so the last cleared
        // start entry decides. Example: start "A,B", end "C", all cleared. A is closed by C, so
        // questView is false. B has no end entry, so questView becomes true.
        for( int i=0; i<length; i++ )
        {
            bool startQuestClear = QuestManager.Instance.IsClearQuest( startQuestIds[i] );
            endQuestClear = i < endQuestIds.Length && QuestManager.Instance.IsClearQuest( endQuestIds[i] );

            if( true == startQuestClear )
            {
                if( true == endQuestClear )
                    questView = false;
                else 
                    questView = true;
            }
        }

        questSprite.gameObject.SetActive( questView );
    }


    public string GetMapName()
    {
        return mapName;
    }

    /// <summary>
    /// Before Init, goMap is null, so this returns Vector3.zero without touching the collider.
    /// </summary>
    public Vector3 GetMiniMapPosition()
    {
        if( null == goMap )
            return Vector3.zero;

        var player = GameObject.FindGameObjectWithTag( "Player" );
        if( null == player )
            return Vector3.zero;

        var underBox = goMap.transform.Find( "UnderBox" );
        if( null == underBox )
            return Vector3.zero;

        // The run width is the UnderBox scale minus 160. The left edge is its centre minus half of
        // that width. Example: scale 1160 and centre 500 give width 1000 and left edge 0. A player
        // at x 250 gives 0.25. With a collider 40 wide, the offset is 10, so the result is this x
        // − 20 + 10. Nothing clamps the ratio, so a player past an edge lands outside the
        // collider.
        float underBoxSizeX = underBox.localScale.x - 160.0f;
        float underBoxPosX = underBox.position.x - underBoxSizeX * 0.5f;
        float distNormalize = ( player.transform.position.x - underBoxPosX ) / underBoxSizeX;
        float size = boxCollider.size.x;
        float offset = size * distNormalize;
        float miniMapPosX = this.transform.position.x - ( size * 0.5f ) + offset;
       
        return new Vector3( miniMapPosX, this.transform.position.y, -10.0f );
    }
}
