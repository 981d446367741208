/*
 * Holds a tile's material arrays and part objects set in the Inspector. On Awake it records the
 * name of the object three levels above and moves BottomTag to the shared bottomTagPositionZ
 * depth.
 */
using UnityEngine;

[System.Serializable]
public class TileManager : MonoBehaviour {
    public Material[] BottomMaterial;
    public Material[] BottomTagMaterial;
    public Material[] MiddleMaterial;
    public Material[] UpperMaterial;
    public Material[] UpperLimitMaterial;
    public GameObject Bottom;
    public GameObject BottomTag;
    public GameObject Middle;
    public GameObject Upper;
    public GameObject UpperLimit;
    public GameObject EventObj;      // 이벤트 영역 사용시 필요한 오브젝트

    private string tilePlaceName = string.Empty;
    private void Awake() {
        if(string.IsNullOrEmpty(tilePlaceName)) {
            // The tile must sit at least three levels deep; otherwise one of the parent lookups is
            // null and Awake throws.
            Transform tileParentTm = this.transform.parent.parent.parent;
            tilePlaceName = tileParentTm.gameObject.name;
        }
        BottomTag.transform.localPosition = new Vector3(BottomTag.transform.localPosition.x, BottomTag.transform.localPosition.y, SettingManager.EtcObjectInstance().bottomTagPositionZ);
    }
}
