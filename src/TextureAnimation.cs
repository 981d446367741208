/*
 * Plays an array of textures one after another on a UI texture, like a slideshow. While it plays,
 * a target object is hidden and background music is started. Each frame advances after a timeout,
 * an interaction key or a left mouse click, and the target object is shown again after the last
 * frame.
 */
using UnityEngine;
using System.Collections;

public class TextureAnimation : MonoBehaviour
{
    [SerializeField]
	private float waitNextTime = 2;

    [SerializeField]
    private UITexture texture;

    [SerializeField]
    GameObject endOnObject;

    [SerializeField]
    AudioClip bgmAudioClip;

    [SerializeField]
    Texture2D[] aniTextureGroup;

    void Start()
    {
        // With no texture or no frames, the coroutine never runs, so endOnObject keeps whatever
        // active state it already had.
        if(texture == null || aniTextureGroup == null)
        {
            return;
        }

        if(aniTextureGroup.Length == 0)
        {
            return;
        }

        StartCoroutine(AniTextureCoroutine());
    }

    IEnumerator AniTextureCoroutine()
    {
        int selectImage = 0;
        int maxCount = aniTextureGroup.Length;
        endOnObject.SetActive(false);
        AudioManager.Instance.Play2dBGM(bgmAudioClip);
        while(selectImage < maxCount)
        {
            // The post-increment shows the current frame and moves the index forward, so the outer
            // loop ends right after the last frame.
            texture.mainTexture = aniTextureGroup[selectImage++];
            bool isExit = false;
            float waitTime = 0f;
            float addWaitTime = 0.01f;
            while (!isExit)
            {
                yield return new WaitForSeconds(addWaitTime);
                // This counts polling ticks of 0.01, not measured time; with the default of 2, a
                // frame ends after 200 ticks unless input ends it sooner.
                waitTime += addWaitTime;
                if (waitTime >= waitNextTime)
                {
                    isExit = true;
                }
				else if (SettingManager.PlayerInstance().OnInteractionKey(true))
				{
					isExit = true;
				}
				else if(Input.GetMouseButtonDown(0) == true)
                {
                    isExit = true;
                }                    
            }
        }
        endOnObject.SetActive(true);
    }
}
