using UnityEngine;


public class LocalizationTexture : MonoBehaviour
{
	void OnEnable()
	{
		Reset();
	}

	/// <summary>
	/// Does nothing without a UITexture or when no LocalizationManager instance exists.
	/// </summary>
	public void Reset()
	{
		UITexture m_Texture = GetComponent<UITexture>();
		if (m_Texture == null) return;

		if (LocalizationManager.Instance != null)
		{
			
			LocalizationManager.Instance.SetLocalTexture(m_Texture);
		}


	}
}
