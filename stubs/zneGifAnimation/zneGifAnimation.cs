// Replacement for the zneGifAnimation component (a frame animation played from a GIF's frames): it
// keeps its name and whether it plays; no frames are shown here. A one-shot animation (evade, light
// on/off, the random idles) stops by itself after _playTime seconds, as its last frame would end it.
using UnityEngine;

public class zneGifAnimation : MonoBehaviour
{
	public string _name;

	public bool _autoChangeTexture;

	// Seconds a one-shot animation plays; 0 plays until it is stopped.
	public float _playTime;

	private bool playing;

	private float playedTime;

	public void Play()
	{
		playing = true;
		playedTime = 0f;
	}

	private void Update()
	{
		playedTime += Time.deltaTime;
		if (playing && _playTime > 0f && playedTime >= _playTime)
		{
			playing = false;
		}
	}

	public void Stop()
	{
		playing = false;
	}

	public bool IsPlaying()
	{
		return playing;
	}
}
