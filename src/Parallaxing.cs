using UnityEngine;

public class Parallaxing : MonoBehaviour
{

    public Transform[] backgrounds;     // Array (list) of all the back- and foregrounds to be parallaxed.
    private float[] parallaxScales;     // The proportion of the camera's movement to move the backgrounds by.
    /// <summary>
    /// Used as lerp factor times deltaTime, so values at or over 1/deltaTime snap straight to the
    /// target.
    /// </summary>
    public float smoothing = 1f;        // How smooth the parallax is going to be. Make sure to set this above 0.
    private Transform cam;              // Reference to the main camera's transform.
    private Vector3 previousCamPos;     // The position of the camera in the previous frame.

    void Awake()
    {
        // Setting up the reference.
        if (Camera.main == null)
            return;
        cam = Camera.main.transform;
    }


    void Start()
    {
        // Awake leaves cam null when there is no main camera, and parallax is then off for good.
        if (cam == null)
            return;

        // The previous frame had the current frame's camera position.
        previousCamPos = cam.position;

        // Assigning corresponding parallax scales.
        parallaxScales = new float[backgrounds.Length];
        for (int i = 0; i < backgrounds.Length; i++)
        {
            // Layers with negative z move with the camera, layers at z 0 stay still, and positive
            // z moves against it, e.g. z -2 shifts twice the camera's x change.
            parallaxScales[i] = backgrounds[i].position.z * -1;
        }
    }


    void Update()
    {
        if (cam == null)
            return;

        // For each background layer...
        for (int i = 0; i < backgrounds.Length; i++)
        {
            // The parallax is the opposite of the camera movement because the previous frame multiplied by the scale.
            float parallax = (previousCamPos.x - cam.position.x) * parallaxScales[i];

            // Set a target x position which is the current position plus the parallax.
            float backgroundTargetPosX = backgrounds[i].position.x + parallax;

            // Create a target position which is the background's current position with it's target x position.
            Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, backgrounds[i].position.y, backgrounds[i].position.z);

            // Fade between current position and the target position using lerp.
            backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetPos, smoothing * Time.deltaTime);
        }

        // Set the previousCamPos to the camera's position at the end of the frame.
        previousCamPos = cam.position;
    }
}
