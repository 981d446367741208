/*
 * Each time the object is enabled, passes its UITexture to LocalizationManager, skipping if either
 * is absent.
 */
using UnityEngine;


public class LocalizationTexture : MonoBehaviour
{
	void OnEnable()
	{
		Reset();
	}

	public void Reset()
	{
		UITexture uiTexture = GetComponent<UITexture>();
		if (uiTexture == null) return;

		if (LocalizationManager.Instance != null)
		{
			
			LocalizationManager.Instance.SetLocalTexture(uiTexture);
		}


	}
}
