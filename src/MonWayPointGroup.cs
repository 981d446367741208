/*
 * Holds one monster route, whose waypoints are its children, along with its index, a reverse flag,
 * a move count, the group to continue into and a patrol flag. The waypoint helpers read positions
 * and map names from child MonWayPoint components by raw child index. Start moves the group to the
 * origin.
 */
using UnityEngine;

public class MonWayPointGroup : MonoBehaviour
{
    public int Index = 0;
    public bool isReverse;
    public int MoveTotalCount = 0;
    public GameObject NextWayPointGroup;

    public bool isPatrolWayPointGroup = false;

    public int GetMoveTotalCount()
    {
        return MoveTotalCount;
    }

    public bool GetIsReverse()
    {
        return isReverse;
    }
    public void SetIsReverse(bool b_val)
    {
        isReverse = b_val;
    }
    public int GetIndex()
    {
        return Index;
    }
    public GameObject GetNextWayPointGroup()
    {
        return NextWayPointGroup;
    }
    public int GetWayPointTotalCount()
    {
        int nCount = 0;
        // Counts only children tagged WayPoint, while GetWayPointPosition indexes over all
        // children, tagged or not.
        for(int i=0; i<transform.childCount; i++)
        {
            if("WayPoint" == transform.GetChild(i).tag)
            {
                nCount++;
            }
        }
        return nCount;
    }
    public Vector3 GetWayPointPosition(int index)
    {
        // index is a raw child index, and that child needs a MonWayPoint component.
        if (null == transform.GetChild(index))
            return Vector3.zero;
        
        return transform.GetChild(index).GetComponent<MonWayPoint>().GetPosition();
    }

    public string GetWayPointCurrentMapName(int index)
    {
        // A child without the WayPoint tag yields an empty name.
        if(null == transform.GetChild(index) || "WayPoint" != transform.GetChild(index).tag )
            return "";

        return transform.GetChild(index).GetComponent<MonWayPoint>().GetCurrentMapName();
    }

    public bool IsPatrolWayPointGroup()
    {
        return isPatrolWayPointGroup;
    }

    void Start()
    {
        this.transform.position = Vector3.zero;
        this.transform.localPosition = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
