/*
 * Marks one point on a monster route. At Start it snaps onto its Tile with the same Y and Z
 * offsets that MonSpawn uses, so monsters and waypoints share height and depth, and it keeps its
 * own position when no Tile is set.
 */
using UnityEngine;

public class MonWayPoint : MonoBehaviour
{
    public GameObject Tile;

    // Start is called before the first frame update
    void Start()
    {
        Vector3 defaultPos = transform.position;

        if (null != Tile)
        {
            defaultPos.x = Tile.transform.position.x;
            defaultPos.y = Tile.transform.position.y + SettingManager.EtcObjectInstance().monsterPositionBaseY;
            defaultPos.z = Tile.transform.position.z + SettingManager.EtcObjectInstance().monsterPositionBaseZ;
        }
        transform.position = defaultPos;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public Vector3 GetPosition()
    {
        return transform.position;
    }

    public string GetCurrentMapName()
    {
        // Also finds a MapCheckManager on this object itself; returns an empty string when there
        // is none.
        MapCheckManager mapchk = GetComponentInChildren<MapCheckManager>();
        if (null != mapchk)
        {
            return mapchk.currentMapName;
        }
        return "";
    }


}
