/*
 * Tracks which map section the object stands on by watching trigger contacts with colliders tagged
 * "UnderBox", whose parent names identify sections under the scene's "Map" root. On entering one
 * it shifts the current name into prevMapName, optionally shows the ground and wall of the current
 * and previous sections while hiding the rest, and optionally starts that section's camera effect.
 * It also records its parent's world position at entry, during contact and at exit, for callers
 * that correct movement offsets after a map change. Ground type and monster-ban queries walk up
 * from the last UnderBox entered to its MapManager.
 */
#pragma warning disable

using UnityEngine;

/// <summary>
/// Map collider의 foothold에 닿으면 해당 맵을 렌더링 하고, 이전맵은 꺼지도록 한다.
/// Map에 붙도록.
/// </summary>
public class MapCheckManager : MonoBehaviour
{
    /// <summary>
    /// Init sets currentMapName to "Empty", so the first section entered leaves prevMapName as
    /// "Empty".
    /// </summary>
    public string currentMapName = string.Empty;
    public string prevMapName = string.Empty;

    Transform prevTargetObj;
    Transform targetObj;

    [SerializeField]
    private bool IsMapOnOffPossible = false;

    [SerializeField]
    private bool IsMapCameraEffect = false;

    /// <summary> 이전맵 포지션 </summary>
    [SerializeField]
    private Vector3 parentPrevWorldPosition = Vector3.zero;
    /// <summary> 이전맵 포지션 추척용 </summary>
    private Vector3 tempPrevParentWorldPosition = Vector3.zero;


    /// <summary> 새로운 맵 시작 포지션 </summary>
    [SerializeField]
    private Vector3 parentNewMapStartWorldPosition = Vector3.zero;

    /// <summary>
    /// mapArray holds only the direct children of "Map" at the time Init runs; sections added later
    /// are not toggled until Init runs again.
    /// </summary>
    GameObject goMap = null;
    GameObject[] mapArray = null;
    /// <summary>
    /// Holds the UnderBox collider object rather than the section root; later lookups search its
    /// parents for a MapManager.
    /// </summary>
    GameObject goCurrentMap;

    public Vector3 GetCurrentParentWorldPosition()
    {
        // The tracked positions are those of the parent transform, so this object needs a parent.
        return this.transform.parent.position;
    }
    /// <summary>
    /// 맵 이동시 발생하는 플레이어Offset 보정 위한 시작위치 갱신
    /// 새맵 이동시 플레이어 WSAD와 연동 보장
    /// </summary>
    /// <returns>The parent new map start world position.</returns>
    public Vector3 GetParentNewMapStartWorldPosition()
    {
        return parentNewMapStartWorldPosition;
    }
    /// <summary>
    /// 플레이어가 이동했던 맵 오프셋 체크
    /// </summary>
    /// <returns>The parent previous world position.</returns>
    public Vector3 GetParentPrevWorldPosition()
    {
        return parentPrevWorldPosition;
    }
    /// <summary>   
    /// MapCheck에 참여하는 맵 오브젝트 on/off 두가지 경우가 있는데, 해당되지 않을경우 체크를 안한다.
    /// </summary>
    /// <param name="isActive">If set to <c>true</c> is active.</param>
    public void SetActive(bool isActive)
    {
        if (this.gameObject == null)
            return;
        this.gameObject.SetActive(isActive);
    }



    public void Init()
    {
        currentMapName = "Empty";
        // Both offsets start at the same point, so they match until the first trigger exit.
        parentPrevWorldPosition = parentNewMapStartWorldPosition = GetCurrentParentWorldPosition();

        goMap = GameObject.Find("Map");
        if (goMap == null)
        {
            Utility.LogError("NotFoundMap!!!!");
            return;
        }

        mapArray = new GameObject[goMap.transform.childCount];
        for (int i = 0; i < mapArray.Length; i++)
        {
            mapArray[i] = goMap.transform.GetChild(i).gameObject;
        }
    }

    /// <summary>
    /// Needs both "ground" and "wall" children; if either is missing it logs and changes neither.
    /// </summary>
    void OnMap(GameObject mapSection, bool on)
    {
        Transform groud = mapSection.transform.Find("ground");
        Transform wall = mapSection.transform.Find("wall");

        if (groud == null)
        {
            Utility.LogError("Not Found Ground");
            return;
        }

        if (wall == null)
        {
            Utility.LogError("Not Found Wall");
            return;
        }

        groud.gameObject.SetActive(on);
        wall.gameObject.SetActive(on);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("UnderBox"))
        {
            if (mapArray == null)
            {
                Init();
            }

            // prevMapName has to be saved before currentMapName is overwritten. Entering B from A
            // gives prev A and current B, so A and B are shown and every other section is hidden.
            prevMapName = currentMapName;
            
            currentMapName = other.transform.parent.name;

            if (IsMapOnOffPossible)
            {
                bool isCurrentMapFound = false;
                for (int i = 0; i < mapArray.Length; i++)
                {
                    if (mapArray[i] != null)
                    {
                        if (mapArray[i].name.Equals(currentMapName) || mapArray[i].name.Equals(prevMapName))
                        {
                            if (mapArray[i].name.Equals(currentMapName))
                                isCurrentMapFound = true;
                            OnMap(mapArray[i], true);
                        }
                        else
                        {
                            OnMap(mapArray[i], false);
                        }
                    }
                }

                // When the name matches no child of "Map", the nearest MapManager is shown
                // instead, including inactive ones.
                if(!isCurrentMapFound)
                {
                    GameObject mapRoot = GameObject.Find("Map");
                    if (mapRoot != null)
                    {
                        MapManager[] maps = mapRoot.GetComponentsInChildren<MapManager>(true);

                        MapManager nearestMap = null;

                        if (maps != null && maps.Length > 0)
                        {
                            // A section 10000 units or more away is never chosen, and on equal
                            // distances the earlier one wins because the comparison is strict.
                            float distance = 10000.0f;
                            float nearestDistance = distance;
                            
                            for (int i = 0; i < maps.Length; i ++)
                            {
                                distance = Vector3.Distance(this.transform.position, maps[i].transform.position);

                                distance = Mathf.Abs(distance);
                               
                                if (nearestDistance > distance)
                                {
                                    nearestMap = maps[i];
                                    nearestDistance = distance;
                                }
                            }

                            if (nearestMap != null)
                            {

                                OnMap(nearestMap.gameObject, true);
                                // Only the current name changes here; prevMapName keeps the name
                                // saved above.
                                currentMapName = nearestMap.name;
                            }                           
                        }
                    }
                }
            }

            if (IsMapCameraEffect)
            {
                other.gameObject.transform.GetComponentInParent<MapManager>().OnCameraEffect(true);
            }
            // Taken on each entry, so it marks where the parent was when the new section was
            // reached.
            parentNewMapStartWorldPosition = GetCurrentParentWorldPosition();

            goCurrentMap = other.gameObject;
        }
    }
    /// <summary>
    /// 충돌중인 foothold 태그중 underbox Mapmanager Component obj의 EnumType을 받아온다.
    /// </summary>
    /// <returns>The curret map ground type.</returns>
    public MapManager.E_MapGroundType GetCurretMapGroundType()
    {
        // With no section entered yet, or none found above the collider, the base ground type from
        // the map settings is returned.
        if (goCurrentMap == null)
        {
            Utility.LogError("goCurrentMap NULL");
            return SettingManager.MapSettingInstance.baseMapGroundType;
        }

        MapManager mapManager = goCurrentMap.transform.GetComponentInParent<MapManager>();
        
        if (mapManager == null)
        {
            Utility.LogError("mapManager Null");
            return SettingManager.MapSettingInstance.baseMapGroundType;
        }

        return mapManager.GetMapGroundType();
    }

    public bool IsMonsterAccessBan()
    {
        if (goCurrentMap == null)
        {
            Utility.LogError("goCurrentMap NULL");
            return false;
        }

        MapManager mapManager = goCurrentMap.transform.GetComponentInParent<MapManager>();
        
        if (mapManager == null)
        {
            Utility.LogError("mapManager Null");
            return false;
        }

        return mapManager.IsMonsterAccessBanCheck();
    }


    void OnTriggerStay(Collider other)
    {
        if (other.tag.Equals("UnderBox"))
        {
            // Updated on every physics step while the contact lasts, so the value committed on
            // exit is the parent position at the last step of contact.
            tempPrevParentWorldPosition = GetCurrentParentWorldPosition();
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("UnderBox"))
        {
            // Only set on exit, so during contact GetParentPrevWorldPosition still returns the
            // position from leaving the previous section.
            parentPrevWorldPosition = tempPrevParentWorldPosition;

            if (IsMapCameraEffect)
            {
                other.gameObject.transform.GetComponentInParent<MapManager>().OnCameraEffect(false);
            }
        }
    }

    public string GetPrevMapName()
    {
        return prevMapName;
    }
}
