// Replacement for the zneGifAnimation component (a frame animation played from a GIF's frames): it
// keeps its name and whether it plays; no frames are shown here.
using UnityEngine;

public class zneGifAnimation : MonoBehaviour
{
	public string _name;

	public bool _autoChangeTexture;

	private bool playing;

	public void Play()
	{
		playing = true;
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
