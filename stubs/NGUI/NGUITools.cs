// Replacement for the NGUI library's NGUITools: AddChild, which makes a child under a parent at
// local position zero, no rotation, scale one and the parent's layer.
using UnityEngine;

public static class NGUITools
{
	// A new empty object under parent.
	public static GameObject AddChild(GameObject parent)
	{
		return Place(new GameObject(), parent);
	}

	// A copy of prefab under parent (Instantiate throws on a null prefab, as in the engine).
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		return Place((GameObject)UnityEngine.Object.Instantiate(prefab), parent);
	}

	private static GameObject Place(GameObject go, GameObject parent)
	{
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.SetParent(parent.transform, false);
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
}
