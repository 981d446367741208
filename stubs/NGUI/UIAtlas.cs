// Replacement for the NGUI library's UIAtlas: the sprite sheet a UISprite draws from; the code only
// reads its name (the name of its object).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
