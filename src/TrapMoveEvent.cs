/*
 * Serializable data for a trap's motion: start and end target objects, speed, acceleration, body
 * scale.
 */
using UnityEngine;

# region 데이터

[System.Serializable]
public class TrapMoveEvent
{
    public GameObject startPositionTarget;

    public float speed;
    public float acceleration;

    public GameObject endPositionTarget;
	public Vector3 bodyScale = Vector3.zero;
}

#endregion
