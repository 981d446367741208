// Replacement for the NGUI library's UICamera: the component on the interface camera that sends
// input to the widgets. Here the host delivers input itself (SendMessage "OnClick", "OnHover", ...),
// so the code only uses it as the camera's component.
using UnityEngine;

public class UICamera : MonoBehaviour
{
}
