/*
 * Each frame feeds the MonControl three flags: whether the player is in attack range, whether the
 * player is in detection range, and whether the player is hidden or silent. These are read from
 * RangeCheck children and from the MoveChar on the Player-tagged object. SetStair switches
 * detection to a separate stair range check. Start fills in any unassigned range checks from child
 * objects and adds a trigger BoxCollider stretched along z.
 */
using UnityEngine;

[RequireComponent(typeof(MonControl))]
public class MonCollision : MonoBehaviour
{
    private MonControl _mon_con;
    private Vector2 _random_pos;
    private float _random_speed;
    private const float maxRunDelay = 2f;    // 몬스터가 뛰는 최대 시간
    private const float warningModeDelayLimit = 7f;
    
    [SerializeField]private RangeCheck attackRangeCheck;
    [SerializeField]private RangeCheck searchRangeCheck;
    [SerializeField]private RangeCheck searchRangeCheckStair;
    
    private bool                       onStair = false;
	
	public EventNavigator.eEventNaviType eventNaviType;

    void Start()
    {
        _mon_con = base.GetComponent<MonControl>();


        if( null == attackRangeCheck)
        {
            // This only runs when the inspector left the field empty.
            attackRangeCheck =base.transform.Find("AttackRange").GetComponent<RangeCheck>();
        }

        if( null == searchRangeCheck)
        {
            searchRangeCheck =base.transform.Find("DetectionRange").GetComponent<RangeCheck>();
        }

		// The trigger box is 1 by 1 and 150 deep, centered at minus half the navi z offset from
		// settings; for example, an offset of 20 puts the center at z = -10.
		BoxCollider boxCollider = base.gameObject.AddComponent<BoxCollider>();
		boxCollider.size      = new Vector3(1,   1,   150.0f);
		boxCollider.center    = new Vector3(0,   0,   -SettingManager.EtcObjectInstance().NaviLocalPositionZ*0.5f);
		boxCollider.isTrigger = true;
    }

    void Update()
    {
        // Each of the three checks does its own Player tag lookup, and all three return false
        // while no Player-tagged object exists.
        _mon_con.SetIsAttackRange(AttackRangeCheck());
        _mon_con.SetIsFindRange(FindRangeCheck());
        
        _mon_con.SetIsPlayerHideMode(IsPlayerHideMode());
    }

    public void SetStair( bool onStair )
    {
        this.onStair = onStair;
    }

    private bool FindRangeCheckForStair()
    {
        GameObject target = GameObject.FindGameObjectWithTag("Player");
        if (null == target)
        {
            return false;
        }

        // The stair check has no fallback lookup in Start, so if it is unassigned, detection
        // always fails while the monster is on a stair.
        if( null == searchRangeCheckStair )
        {
            return false;
        }
        
        return searchRangeCheckStair.CheckOnSearch();
    }

    // 몬스터 FindRange 타겟 체크 (몬스터 기본개체 상태 체크용)
    public bool FindRangeCheck()
    {
        GameObject target = GameObject.FindGameObjectWithTag("Player");
        if (null == target)
        {
            return false;
        }

        // The onStair flag only changes through SetStair.
        if( onStair )
        {
            return FindRangeCheckForStair();
        }
        else
        {
            if( null == searchRangeCheck )
            {
                return false;
            }

            return searchRangeCheck.CheckOnSearch();            
        }
    }

    // 몬스터 AttackRange 타겟 체크 (몬스터 기본개체 상태 체크용)
    private bool AttackRangeCheck()
    {
        GameObject target = GameObject.FindGameObjectWithTag("Player");
        if (null == target)
        {
            return false;
        }
        
        if( null == attackRangeCheck )
        {
            return false;
        }
        
        // Attack range uses CheckOnDamage, while both detection paths use CheckOnSearch.
        return attackRangeCheck.CheckOnDamage();
    }
    
    // 숨기기 모드를 체크(아군 및 몬스터 상태)
    private bool IsPlayerHideMode()
    {
        GameObject target = GameObject.FindGameObjectWithTag("Player");
        if (null == target)
        {
            return false;
        }
        
        MoveChar moveChar = target.GetComponent<MoveChar>(); 
        if (moveChar == null)
        {
            return false;
        }

        bool result = false;
        
        // 은신중이거나, 스텔스 모드 중일때 못찾음
        if (moveChar.IsHide() || moveChar.IsSilent() )
        {
            result = true;
        }
        
        return result;
    }
    
    // 현재 몬스터 모드
    private MonControl.EMonsterMode GetCurrentMode()
    {
        return _mon_con.GetCurrentMode();
    }
}
