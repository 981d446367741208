/*
 * Spawns one monster or NPC prefab under this object at startup and can later swap the monster for
 * another type. Start derives the monster type from quest progress, instantiates the matching
 * prefab and parents it here. When a Tile is set, Start places the prefab at the tile position
 * plus the shared monster Y and Z offsets from settings. Disabling a monster spawner fades out the
 * monster appearance sound.
 */
using UnityEngine;

public class MonSpawn : MonoBehaviour
{
    public GameObject MonsterType_0;
    public GameObject MonsterType_1;
    public GameObject MonsterType_2;
    public GameObject MonsterType_3;

    public GameObject NPCType_0;
    public GameObject NPCType_1;
    public GameObject NPCType_2;
    public GameObject NPCType_3;

    public bool IsNPC;
    /// <summary>
    /// SetMonsterLevelForQuest overwrites this in Start, so the inspector value does not choose the
    /// spawned monster.
    /// </summary>
    public int MonsterType = 0;

    public int NPCType = 0;

    public GameObject StartWayPointGroup;
    public GameObject Tile;

    private GameObject MonsterObject;
    public enum E_NpcSpawnType
    { 
        SEHO,
        TEACHER,
        YOUNGHO_ONFLASH_RUN,
    }

    /// <summary>
    /// Each level requires the previous one: clearing Q_25 gives 1, then Q_56 gives 2, then Q_341
    /// gives 3. With Q_25 and Q_341 cleared but Q_56 not, the result is 1.
    /// </summary>
    private void SetMonsterLevelForQuest()
    {
        MonsterType = 0;
        
        if(MonsterType == 0)
        {
            if(QuestManager.Instance.IsClearQuest("Q_25"))
            {
                ++MonsterType;
            }
        }
        if (MonsterType == 1)
        {
            if (QuestManager.Instance.IsClearQuest("Q_56"))
            {
                ++MonsterType;
            }
        }

        if (MonsterType == 2)
        {
            if (QuestManager.Instance.IsClearQuest("Q_341"))
            {
                ++MonsterType;
            }
        }   

    }



    void Start()
    {
        SetMonsterLevelForQuest();

        // Moves the spawner to the world origin, then to zero relative to its parent, before the
        // child is created.
        this.transform.position = Vector3.zero;
        this.transform.localPosition = Vector3.zero;

        if (IsNPC) CreateNPCObject(NPCType);
        else CreateMonsterObject(MonsterType);
        // SetParent keeps the new object's world position, which the tile placement below then
        // overwrites.
        MonsterObject.transform.SetParent(this.transform);

        Vector3 defaultPos = Vector3.zero;
        if (null != Tile)
        {
            defaultPos.x = Tile.transform.position.x;
            defaultPos.y = Tile.transform.position.y + SettingManager.EtcObjectInstance().monsterPositionBaseY;
            defaultPos.z = Tile.transform.position.z + SettingManager.EtcObjectInstance().monsterPositionBaseZ;
            MonsterObject.transform.position = defaultPos;
        }
    }
    /// <summary>
    /// Chooses among the four NPC prefabs; any value other than 0 to 3 instantiates nothing.
    /// </summary>
    private void CreateNPCObject(int nNPCType)
    {
        switch (NPCType)
        {
            case 0:
                MonsterObject = GameObject.Instantiate(NPCType_0);
                break;
            case 1:
                MonsterObject = GameObject.Instantiate(NPCType_1);
                break;
            case 2:
                MonsterObject = GameObject.Instantiate(NPCType_2);
                break;
            case 3:
                MonsterObject = GameObject.Instantiate(NPCType_3);
                break;
        }
    }
    /// <summary>
    /// Values outside 0 to 3 instantiate nothing and return the previous MonsterObject.
    /// </summary>
    public GameObject CreateMonsterObject(int nMonType)
    {

        switch (nMonType)
        {
            case 0:
                MonsterObject = GameObject.Instantiate(MonsterType_0);
                break;
            case 1:
                MonsterObject = GameObject.Instantiate(MonsterType_1);
                break;
            case 2:
                MonsterObject = GameObject.Instantiate(MonsterType_2);
                break;
            case 3:
                MonsterObject = GameObject.Instantiate(MonsterType_3);
                break;
        }

        return MonsterObject;
    }

    public void DeleteMonsterObject()
    {
        if (null != MonsterObject)
        {
            GameObject.Destroy(MonsterObject);
        }
    }
    public void ChangeMonsterObject(int nMonType)
    {
        // Does nothing when no monster exists. The world position is applied last, so the
        // replacement ends up at the old monster's world position. Destroy takes effect at the end
        // of the frame, so both objects briefly coexist.
        Vector3 localPos = Vector3.zero;
        Vector3 worldPos = Vector3.zero;
        if (null != MonsterObject)
        {
            worldPos = MonsterObject.transform.position;
            localPos = MonsterObject.transform.localPosition;
            DeleteMonsterObject();

            GameObject newObj = CreateMonsterObject(nMonType);
            if(null != newObj)
            {
                newObj.transform.SetParent(this.transform);
                newObj.transform.localPosition = localPos;
                newObj.transform.position = worldPos;
            }
        }
    }

    

    void OnDisable()
    {
        if (IsNPC == false)
        {
            MonsterEffectSoundOff();
        }

    }
    //!< 몬스터 비활성화 함수 
    void MonsterEffectSoundOff()
    {
        AudioManager.Instance.SetMonsterAppearSoundFadeOut(0.0f);
    }

}
