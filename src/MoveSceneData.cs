using UnityEngine;

/// <summary>
/// Describes a scene move; forceMoveWorldPosition is read only when targetPos is MOVE.
/// </summary>
public class MoveSceneData
{
    public SceneManagerComa.E_SCENE_LEVEL nextLevel;
    public GameObject moveTarget;
    public SceneManagerComa.E_TARGET_POSITION targetPos;

    /// <summary>
    /// if targetPosition is MOVE then this  worldPosition 
    /// </summary>
    public Vector3 forceMoveWorldPosition;

    public Utility.EventFunc eventFunc;
}
