/*
 * Plays one clip on an AudioSource as music or effect, starting in Start when playOnAwake is set
 * and restarting when the object is re-enabled. AddComponentEventSound turns a plain AudioSource
 * into one driven by this component. It clears the source's own playOnAwake so only this component
 * starts playback.
 */
using UnityEngine;

public class EventSound : MonoBehaviour
{
	public AudioManager.E_SoundType m_SoundType = AudioManager.E_SoundType.FX;

	public bool playOnAwake = true;

	public bool soundLoop = false;

	public AudioSource audioSource;

	public AudioClip audioClip;

	private bool isStart = false;

	private void Start()
	{
		if (audioSource == null)
		{
			audioSource = base.GetComponent<AudioSource>();
		}
		// Without an AudioSource, isStart stays false, so OnEnable never plays later.
		if (audioSource == null)
		{
			Utility.LogErrorMapObject("Event Sound AudioSource Not Found :", base.gameObject);
			return;
		}
		if (playOnAwake)
		{
			Play();
		}
		isStart = true;
	}

	public void Play()
	{
		if (!(audioSource == null))
		{
			// Sound types other than BGM and FX play nothing.
			if (m_SoundType == AudioManager.E_SoundType.BGM)
			{
				AudioSourceUtil.PlayBGM(ref audioSource, ref audioClip, soundLoop);
			}
			else if (m_SoundType == AudioManager.E_SoundType.FX)
			{
				AudioSourceUtil.PlayFx(ref audioSource, ref audioClip, soundLoop);
			}
		}
	}

	private void OnEnable()
	{
		// Runs only after a successful Start. It calls the AudioSource directly instead of Play,
		// and it does so whether or not playOnAwake is set.
		if (isStart && !audioSource.isPlaying && !(audioClip == null))
		{
			audioSource.Play();
		}
	}

	public void Stop()
	{
		if (!(audioSource == null))
		{
			audioSource.Stop();
		}
	}

	public void SetVolume(float value)
	{
		audioSource.volume = value;
	}

	public static EventSound AddComponentEventSound(AudioSource audiosource, bool isChildAdd = false)
	{
		EventSound eventSound = null;
		// In the child case the EventSound sits on a new child object but still drives the
		// original source. Otherwise the source's own object gets renamed. The source needs a
		// clip, since the clip's name is read.
		if (isChildAdd)
		{
			GameObject childObject = new GameObject();
			childObject.transform.parent = audiosource.transform;
			eventSound = childObject.AddComponent<EventSound>();
		}
		else if (!isChildAdd)
		{
			eventSound = audiosource.gameObject.AddComponent<EventSound>();
		}
		eventSound.audioClip = audiosource.clip;
		eventSound.playOnAwake = audiosource.playOnAwake;
		eventSound.audioSource = audiosource;
		eventSound.m_SoundType = AudioManager.E_SoundType.FX;
		eventSound.soundLoop = audiosource.loop;
		audiosource.playOnAwake = false;
		eventSound.gameObject.name = "EventSound_" + eventSound.audioClip.name;
		Utility.LogMapObject("AddEventSound goName : ", audiosource.gameObject);
		return eventSound;
	}
}
