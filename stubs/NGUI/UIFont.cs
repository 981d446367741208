// Replacement for the NGUI library's UIFont: the bitmap font a UILabel uses; the code only passes
// it around.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
