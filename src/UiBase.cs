/*
 * Base for UI components; each subclass defines its own Show and Hide.
 */
using UnityEngine;

public abstract class UiBase:MonoBehaviour {
    public abstract void Show();

    public abstract void Hide();
}
