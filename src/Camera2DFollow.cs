/*
 * A camera singleton that smoothly follows a target, normally the object tagged Player. It aims at
 * a point raised by UpPositionY, pushed back by offsetZ, and shifted sideways when the target
 * moves fast in x. InitPosition must run before the first follow frame, because it resolves the
 * target, reads offsetZ and snaps the camera into place. LateUpdate then eases the camera toward
 * the aimed point and flags follow mode while the camera is lagging. The class also exposes a
 * black window object and a cached copy of its material.
 */
using UnityEngine;

public class Camera2DFollow : MonoBehaviour
{
    public Transform target;
    public Vector3 targetVec3;

    /// <summary>
    /// Depth added to the camera position. InitPosition reads it from settings, and it is applied
    /// along Vector3.forward.
    /// </summary>
    private float offsetZ;
    private Vector3 lastTargetPosition;
    private Vector3 currentVelocity;
    private Vector3 lookAheadPos;

    // Tweak parameters: 
    public float damping = 1;

    /// <summary>
    /// When the target moves more than lookAheadMoveThreshold in x in one frame, the camera aims
    /// lookAheadFactor units ahead on that side. Otherwise the offset decays toward zero at
    /// lookAheadReturnSpeed units per second.
    /// </summary>
    public float lookAheadFactor = 3;
    public float lookAheadReturnSpeed = 0.5f;
    public float lookAheadMoveThreshold = 0.1f;

    public bool m_stopCamera = false;

    public bool m_isFollowMode = false;

    public float UpPositionY = 10f;

    [SerializeField]
    private GameObject goBlackWindow = null;
    private Material maBlackWindow = null;

    /// <summary>
    /// Stays null until Load or Init runs.
    /// </summary>
    private static Camera2DFollow instance_;

    public static void Load(GameObject go)
    {
        instance_ = go.GetComponent<Camera2DFollow>();
    }

    public static Camera2DFollow Instance
    {
        get
        {
            return instance_;
        }
    }

    public GameObject GetBlackWindow()
    {
        return goBlackWindow;
    }

    public void SetActiveBlackWindow(bool isActive)
    {
        if (goBlackWindow == null)
        {
            Utility.LogError("goBlackWindow Null");
            return;
        }

        goBlackWindow.SetActive(isActive);
    }

    public Material GetBlackWindowMaterial()
    {
        if (goBlackWindow == null)
        {
            return null;
        }

        // Cached after the first lookup. Reading renderer.material gives this renderer its own
        // material instance.
        if (maBlackWindow == null)
        {
            MeshRenderer meshRenderer = goBlackWindow.GetComponent<MeshRenderer>();
            if (meshRenderer != null)
            {
                maBlackWindow = meshRenderer.material;
            }
        }

        return maBlackWindow;
    }

    /// <summary>
    /// Falls back to the object tagged Player when no target is assigned.
    /// </summary>
    private void SetTarget()
    {
        if (target == null)
        {
            GameObject goTarget = GameObject.FindWithTag("Player");
            if (goTarget == null)
            {
                Utility.LogWarning("Not Found Player");
                return;
            }
            target = goTarget.transform;
        }

        TargetFollowMove();
    }

    public void SetTarget(Transform tm)
    {
        target = tm;

        TargetFollowMove();
    }

    private void TargetFollowMove()
    {
        if (target == null)
        {
            return;
        }

        targetVec3 = target.position;
        // Raises the target point by UpPositionY; for example, a target at (2,0,0) with 10 gives
        // (2,10,0).
        targetVec3 = new Vector3(targetVec3.x, targetVec3.y + UpPositionY, targetVec3.z);
    }

    public void ShowInitPosition()
    {
        if (target == null && GameObject.FindWithTag("Player") == null)
        {
            return;
        }

        transform.position = GetPlayerViewPos();
    }

    public Vector3 GetPlayerViewPos()
    {
        // With no player it returns the main camera's current position, so a caller that moves the
        // camera there leaves it in place.
        if (target == null)
        {
            GameObject goTarget = GameObject.FindWithTag("Player");
            if (goTarget == null)
            {
                Utility.LogWarning("Not Found Player");
                return Camera.main.transform.position;
            }
            target = goTarget.transform;
        }

        return new Vector3(target.position.x, target.position.y + UpPositionY, target.position.z + offsetZ);
    }

    public void Init()
    {
        if (instance_ == null)
        {
            Load(this.gameObject);
        }
    }

    public void InitPosition()
    {
        // SetTarget fills targetVec3 before it is copied, so the first LateUpdate sees no x jump.
        // offsetZ is read before ShowInitPosition uses it.
        SetTarget();

        lastTargetPosition = targetVec3;
        offsetZ = SettingManager.EtcObjectInstance().CameraOffSetZ;
        m_isFollowMode = false;
        ShowInitPosition();
    }

    private void LateUpdate()
    {
        if (target == null)
        {
            return;
        }

        if (m_stopCamera)
        {
            return;
        }

        TargetFollowMove();

        // With the default values, a 0.2 x step to the right sets lookAheadPos to (3,0,0). A later
        // 0.05 step shrinks it by 0.5 × deltaTime per frame.
        float xMoveDelta = (targetVec3 - lastTargetPosition).x;

        if (Mathf.Abs(xMoveDelta) > lookAheadMoveThreshold)
        {
            lookAheadPos = lookAheadFactor * Vector3.right * Mathf.Sign(xMoveDelta);
        }
        else
        {
            lookAheadPos = Vector3.MoveTowards(lookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed);
        }

        Vector3 aheadTargetPos = targetVec3 + lookAheadPos + Vector3.forward * offsetZ;
        // currentVelocity carries the smoothing state between frames, and damping sets roughly how
        // long the camera takes to catch up.
        Vector3 newPos = Vector3.SmoothDamp(transform.position, aheadTargetPos, ref currentVelocity, damping);

        transform.position = newPos;

        lastTargetPosition = targetVec3;

        Vector3 cameraPlanePos = new Vector3(newPos.x, newPos.y);
        Vector3 targetPlanePos = new Vector3(targetVec3.x, targetVec3.y);
        float distance = Vector3.Distance(cameraPlanePos, targetPlanePos);
        // Follow mode is on while the camera is 1.5 or more units from the raised target in the
        // x-y plane.
        m_isFollowMode = Mathf.Abs(distance) < 1.5f ? false : true;
    }
}
