using UnityEngine;

public class LocalizationSpriteAtlas : MonoBehaviour
{
	void Awake()
	{
		UISprite m_Sprite = GetComponent<UISprite>();
		if (m_Sprite == null) return;
		// Only text-image button atlases listen for input changes; the same name test must run in
		// OnDestroy so the handler is removed.
		if(m_Sprite.atlas.name.Contains("AtlasTextImageBtn"))
		{
			InputManager.Instance.OnInputChange += new InputManager.InputManagerOnInputChange(OnInputChange);
		}
			
	}
	void OnDestroy()
	{
		UISprite m_Sprite = GetComponent<UISprite>();
		if (m_Sprite == null) return;
		if (m_Sprite.atlas.name.Contains("AtlasTextImageBtn"))
		{
			InputManager.Instance.OnInputChange -= new InputManager.InputManagerOnInputChange(OnInputChange);
		}
	}

	void OnInputChange(InputManager.T_INPUT input)
	{
		Reset();
	}

	void OnEnable()
	{
		Reset();
	}

	public void Reset()
	{
		UISprite m_Sprite = GetComponent<UISprite>();
		if (m_Sprite == null) return;

		
		if (LocalizationManager.Instance != null)
		{
			
			LocalizationManager.Instance.SetLocalAtlas(m_Sprite);

			//다국어 설정시 이미지 크기 변경
			TweenScale m_Tween = m_Sprite.GetComponent<TweenScale>();
			// Removing the tween stops it from setting the scale back after the language change.
			if (m_Tween != null)
				Destroy(m_Tween);
			UIButtonScale m_ButtonScale = m_Sprite.GetComponent<UIButtonScale>();
			// Stores the scale left after the language swap as the button's rest scale, so
			// pressing scales from the resized image.
			if (m_ButtonScale != null)
				m_ButtonScale.mScale = m_Sprite.transform.localScale;
		}

	}

}
