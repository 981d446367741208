using UnityEngine;



/// <summary>
/// 맵 관련 바닥 타입, 카메라 효과, 몬스터 접근 금지 설정
/// </summary>
public class MapManager : MonoBehaviour {

    /// <summary>
    /// Per-section settings read by MapCheckManager: ground type, camera effect and monster-ban
    /// flag.
    /// </summary>
    public enum E_MapGroundType
    {
        HALL,
        ASPHALT,
    }

    [SerializeField]
    private E_MapGroundType eMapGroundType = SettingManager.MapSettingInstance.baseMapGroundType;

    /// <summary>
    /// 인지 판단을 위한 용도로 - 추가
    /// </summary>
	[SerializeField]
	private bool IsMonsterAccessBan = false;

    /// <summary>
    /// 맵 진입 시 적용할 카메라 효과
    /// </summary>
    [SerializeField]
    private CameraEffect.E_CameraEffectType eMapCameraEffect = CameraEffect.E_CameraEffectType.NONE;


    /// <summary>  
    /// <see cref="MapCheckManager"/> 의 IsMapCameraEffect 에서 사용 하는 원본 중심 데이터
    /// </summary>
    /// <param name="type"></param>
    public void SetCameraEffectType(CameraEffect.E_CameraEffectType type)
    {
        eMapCameraEffect = type;
    }

    public E_MapGroundType GetMapGroundType()
    {
        return eMapGroundType;
    }

    public void OnCameraEffect(bool isOn)
    {
        if (CameraEffectManager.Instance == null)
        {
            return;
        }

        // Both entry and exit pass the same effect type, so a change to it between the two turns
        // off a different effect than was turned on.
        CameraEffectManager.Instance.OnEffect(eMapCameraEffect, isOn);
    }

    void Awake()
    {
        // Throws if the map has no child named "UnderBox"; the tag is what MapCheckManager's
        // triggers look for.
        this.transform.Find("UnderBox").tag = "UnderBox";
        this.transform.tag = "MapTitle";
    }


	public void SetMonsterBanArea(bool isAccess)
	{
		IsMonsterAccessBan = isAccess;
	}

	public bool IsMonsterAccessBanCheck()
	{
		return IsMonsterAccessBan;
	}

    public GameObject gTileTarget;
    public GameObject gTilePrefab;
    public GameObject[] gTile;

}
