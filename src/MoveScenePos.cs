/*
 * Tags its object "MoveScenePos" on Awake and carries a scene target position value.
 */
using UnityEngine;

public class MoveScenePos : MonoBehaviour
{
    public SceneManagerComa.E_TARGET_POSITION _pos;

    void Awake()
    {
        this.gameObject.tag = "MoveScenePos";
    }
}
