// Replacement for the NGUI library's UIImageButton: a button that shows normalSprite or
// disabledSprite on its target sprite. isEnabled is its collider's enabled flag
// (a flag of its own when it has no collider).
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;

	public string normalSprite;

	public string disabledSprite;

	[SerializeField]
	private bool mEnabled = true;

	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return col != null ? col.enabled : mEnabled;
		}
		set
		{
			mEnabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null)
			{
				col.enabled = value;
			}
			UpdateImage();
		}
	}

	private void Awake()
	{
		if (target == null)
		{
			target = GetComponentInChildren<UISprite>();
		}
	}

	private void OnEnable()
	{
		UpdateImage();
	}

	private void UpdateImage()
	{
		if (target != null)
		{
			SetSprite(isEnabled ? normalSprite : disabledSprite);
		}
	}

	private void SetSprite(string spriteName)
	{
		// An unset state sprite leaves the sprite as it is.
		if (!string.IsNullOrEmpty(spriteName))
		{
			target.spriteName = spriteName;
			target.MakePixelPerfect();
		}
	}
}
