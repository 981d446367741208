using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the non-positional sounds of the game: one field BGM, one-shot effects, and looping
/// "effect BGMs" (heartbeat, breathing, monster music) layered over the BGM. Each sound plays on an
/// AudioSource added to this object, and volumes and mutes are kept here so callers can read them
/// back.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public enum E_SoundType
	{
		BGM,
		FX,
	}

	/// <summary>
	/// The name of each value is the name of its clip under FxPathPrefix.
	/// </summary>
	public enum E_FxSound
	{
		NONE = 0,
		TAP,
		ITEM_GET,
		HIDE_WOOD,
		MONSTER_APPEAR1,
		MONSTER_APPEAR2,
		BAG,
		CLEAR_QUEST,
		GAME_OVER,
		HEARTBEAT,
		HEAVY_BREATHING,
		MAP,
		SAVE,
	}

	/// <summary>
	/// One looping sound added by AddEffectBgmAndPlay, with its own source.
	/// </summary>
	private class EffectBgm
	{
		public E_FxSound eFxSound;
		public E_SoundType eSoundType;
		public AudioSource audioSource;
	}

	private const string BgmPathPrefix = "Coma/Sounds/BGM/";
	private const string FxPathPrefix = "Coma/Sounds/Fx/";

	private const string MonsterFadeOutCoroutineName = "MonsterAppearSoundFadeOutCoroutine";

	private AudioSource bgmAudioSource;
	private AudioSource fxAudioSource;
	private List<EffectBgm> effectBgmList = new List<EffectBgm>();

	private string bgmName = string.Empty;

	private float bgmVolume = 1.0f;
	private float fxVolume = 1.0f;

	private bool isBgmMute = false;
	private bool isFxMute = false;

	private bool isMonsterSoundFadeOut = false;

	#region singleton
	private static AudioManager instance_ = null;

	/// <summary>
	/// Null until Init runs.
	/// </summary>
	public static AudioManager Instance
	{
		get
		{
			return instance_;
		}
	}

	private static void Load(GameObject go)
	{
		instance_ = go.GetComponent<AudioManager>();
	}
	#endregion

	/// <summary>
	/// Adds the BGM and effect sources once; ApplicationManager.Start applies the saved volumes.
	/// </summary>
	public void Init()
	{
		Load(this.gameObject);

		if (bgmAudioSource == null)
		{
			bgmAudioSource = AddAudioSource(true);
		}

		if (fxAudioSource == null)
		{
			fxAudioSource = AddAudioSource(false);
		}

		bgmAudioSource.volume = bgmVolume;
		fxAudioSource.volume = fxVolume;
		ResetMute();
	}

	private AudioSource AddAudioSource(bool loop)
	{
		AudioSource audioSource = this.gameObject.AddComponent<AudioSource>();
		audioSource.playOnAwake = false;
		audioSource.priority = 128;
		audioSource.pitch = 1.0f;
		audioSource.loop = loop;
		return audioSource;
	}

	private AudioClip LoadClip(string path)
	{
		AudioClip clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
		if (clip == null)
		{
			Utility.LogError("Not Found AudioClip : " + path);
		}
		return clip;
	}

	/// <summary>
	/// Table and event names may carry a file extension ("SchoolBell.mp3"); Resources paths have
	/// none.
	/// </summary>
	private string GetSoundName(string soundName)
	{
		string[] extensions = { ".mp3", ".wav", ".ogg" };
		for (int i = 0; i < extensions.Length; i++)
		{
			if (soundName.EndsWith(extensions[i], System.StringComparison.OrdinalIgnoreCase))
			{
				return soundName.Substring(0, soundName.Length - extensions[i].Length);
			}
		}
		return soundName;
	}

	#region BGM
	/// <summary>
	/// Plays the BGM clip of that name. The BGM already playing under the same name keeps playing.
	/// </summary>
	public void Play2dBGM(string soundName, ulong delay = 0)
	{
		if (string.IsNullOrEmpty(soundName))
		{
			StopBGM();
			return;
		}

		soundName = GetSoundName(soundName);

		if (soundName.Equals(bgmName) && bgmAudioSource != null && bgmAudioSource.isPlaying)
		{
			return;
		}

		AudioClip clip = LoadClip(BgmPathPrefix + soundName);
		if (clip == null)
		{
			return;
		}

		PlayBGM(clip, soundName, delay);
	}

	/// <summary>
	/// Plays a clip as the BGM; a null clip stops the BGM. The same clip already playing keeps
	/// playing.
	/// </summary>
	public void Play2dBGM(AudioClip clip, ulong delay = 0)
	{
		if (clip == null)
		{
			StopBGM();
			return;
		}

		if (bgmAudioSource != null && bgmAudioSource.clip == clip && bgmAudioSource.isPlaying)
		{
			return;
		}

		PlayBGM(clip, clip.name, delay);
	}

	private void PlayBGM(AudioClip clip, string soundName, ulong delay)
	{
		if (bgmAudioSource == null)
		{
			Utility.LogError("AudioManager Not Init");
			return;
		}

		bgmAudioSource.Stop();
		bgmAudioSource.clip = clip;
		bgmAudioSource.loop = true;
		bgmAudioSource.volume = bgmVolume;
		bgmAudioSource.mute = IsBgmMute();
		bgmAudioSource.Play(delay);
		bgmName = soundName;

		Utility.Log("Play BGM : " + soundName);
	}

	public void StopBGM()
	{
		if (bgmAudioSource != null)
		{
			bgmAudioSource.Stop();
			bgmAudioSource.clip = null;
		}
		bgmName = string.Empty;
	}

	/// <summary>
	/// The name of the BGM playing (saved with the game), or empty when none plays.
	/// </summary>
	public string Get2dBGM_Name()
	{
		if (bgmAudioSource == null || bgmAudioSource.clip == null)
		{
			return string.Empty;
		}
		return bgmName;
	}
	#endregion

	#region Effect
	public void Play2dEffect(E_FxSound eFxSound)
	{
		if (eFxSound == E_FxSound.NONE)
		{
			return;
		}

		Play2dEffect(LoadClip(FxPathPrefix + eFxSound.ToString()));
	}

	public void Play2dEffect(string soundName)
	{
		if (string.IsNullOrEmpty(soundName))
		{
			return;
		}

		Play2dEffect(LoadClip(FxPathPrefix + GetSoundName(soundName)));
	}

	/// <summary>
	/// One-shot on the effect source, so effects overlap instead of cutting each other off.
	/// </summary>
	public void Play2dEffect(AudioClip clip)
	{
		if (clip == null || fxAudioSource == null)
		{
			return;
		}

		fxAudioSource.volume = fxVolume;
		fxAudioSource.mute = IsFxMute();
		fxAudioSource.PlayOneShot(clip);
	}
	#endregion

	#region EffectBgm
	private EffectBgm FindEffectBgm(E_FxSound eFxSound)
	{
		for (int i = 0; i < effectBgmList.Count; i++)
		{
			if (effectBgmList[i].eFxSound == eFxSound)
			{
				return effectBgmList[i];
			}
		}
		return null;
	}

	private bool IsMonsterSound(E_FxSound eFxSound)
	{
		return eFxSound == E_FxSound.MONSTER_APPEAR1 || eFxSound == E_FxSound.MONSTER_APPEAR2;
	}

	private float GetVolume(E_SoundType eSoundType)
	{
		return eSoundType == E_SoundType.BGM ? bgmVolume : fxVolume;
	}

	/// <summary>
	/// BGM-type loops (the monster music) play while the field BGM is muted for them, so only the
	/// application-wide mute silences them.
	/// </summary>
	private bool GetEffectBgmMute(E_SoundType eSoundType)
	{
		return eSoundType == E_SoundType.BGM ? ApplicationManager.forceBgmMute : IsFxMute();
	}

	/// <summary>
	/// Adds a looping sound on a source of its own and plays it. A sound already added is only
	/// resumed, so each sound loops once at most.
	/// </summary>
	public void AddEffectBgmAndPlay(E_FxSound eFxSound, E_SoundType eSoundType)
	{
		if (eFxSound == E_FxSound.NONE)
		{
			return;
		}

		EffectBgm effectBgm = FindEffectBgm(eFxSound);
		if (effectBgm == null)
		{
			AudioClip clip = LoadClip(FxPathPrefix + eFxSound.ToString());
			if (clip == null)
			{
				return;
			}

			effectBgm = new EffectBgm();
			effectBgm.eFxSound = eFxSound;
			effectBgm.eSoundType = eSoundType;
			effectBgm.audioSource = AddAudioSource(true);
			effectBgm.audioSource.clip = clip;
			effectBgmList.Add(effectBgm);
		}

		effectBgm.audioSource.volume = GetVolume(effectBgm.eSoundType);
		effectBgm.audioSource.mute = GetEffectBgmMute(effectBgm.eSoundType);
		if (!effectBgm.audioSource.isPlaying)
		{
			effectBgm.audioSource.Play();
		}
	}

	public void RemoveEffectBgmAndStop(E_FxSound eFxSound)
	{
		EffectBgm effectBgm = FindEffectBgm(eFxSound);
		if (effectBgm == null)
		{
			return;
		}

		RemoveEffectBgm(effectBgm);
	}

	private void RemoveEffectBgm(EffectBgm effectBgm)
	{
		effectBgmList.Remove(effectBgm);
		if (effectBgm.audioSource != null)
		{
			effectBgm.audioSource.Stop();
			Destroy(effectBgm.audioSource);
		}
	}

	/// <summary>
	/// Pauses every loop and keeps it, for PlayAllEffectBgm after a load or cutscene.
	/// </summary>
	public void StopAllEffectBgm()
	{
		for (int i = 0; i < effectBgmList.Count; i++)
		{
			if (effectBgmList[i].audioSource != null)
			{
				effectBgmList[i].audioSource.Pause();
			}
		}
	}

	public void PlayAllEffectBgm()
	{
		for (int i = 0; i < effectBgmList.Count; i++)
		{
			AudioSource audioSource = effectBgmList[i].audioSource;
			if (audioSource != null && !audioSource.isPlaying)
			{
				audioSource.Play();
			}
		}
	}

	public void RemoveAllEffectBgm()
	{
		StopMonsterFadeOutCoroutine();

		while (effectBgmList.Count > 0)
		{
			RemoveEffectBgm(effectBgmList[effectBgmList.Count - 1]);
		}
	}

	/// <summary>
	/// Removes only the monster-appear loops, at once, and cancels their fade-out.
	/// </summary>
	public void RemoveAllMosterEffectBgm()
	{
		StopMonsterFadeOutCoroutine();

		for (int i = effectBgmList.Count - 1; i >= 0; i--)
		{
			if (IsMonsterSound(effectBgmList[i].eFxSound))
			{
				RemoveEffectBgm(effectBgmList[i]);
			}
		}
	}

	/// <summary>
	/// Applies the option volumes to the loops, each by its sound type.
	/// </summary>
	public void ResetEffectBgmVolume(float fxValue, float bgmValue)
	{
		for (int i = 0; i < effectBgmList.Count; i++)
		{
			if (effectBgmList[i].audioSource == null)
			{
				continue;
			}
			effectBgmList[i].audioSource.volume = (effectBgmList[i].eSoundType == E_SoundType.BGM) ? bgmValue : fxValue;
		}
	}
	#endregion

	#region MonsterAppearSound
	/// <summary>
	/// The monster lost the player: its music fades out over fadeTime seconds (0: at once), is
	/// removed, and the field BGM muted by the chase is heard again.
	/// </summary>
	public void SetMonsterAppearSoundFadeOut(float fadeTime)
	{
		StopMonsterFadeOutCoroutine();

		if (fadeTime <= 0.0f || !this.gameObject.activeInHierarchy || !this.enabled)
		{
			EndMonsterAppearSound();
			return;
		}

		isMonsterSoundFadeOut = true;
		StartCoroutine(MonsterFadeOutCoroutineName, fadeTime);
	}

	/// <summary>
	/// The monster found the player again during a fade: the fade stops and its music is back at
	/// full volume.
	/// </summary>
	public void StopMonsterAppearSoundFadeOut()
	{
		if (!isMonsterSoundFadeOut)
		{
			return;
		}

		StopMonsterFadeOutCoroutine();

		for (int i = 0; i < effectBgmList.Count; i++)
		{
			if (IsMonsterSound(effectBgmList[i].eFxSound) && effectBgmList[i].audioSource != null)
			{
				effectBgmList[i].audioSource.volume = GetVolume(effectBgmList[i].eSoundType);
			}
		}
	}

	private void StopMonsterFadeOutCoroutine()
	{
		if (isMonsterSoundFadeOut)
		{
			StopCoroutine(MonsterFadeOutCoroutineName);
			isMonsterSoundFadeOut = false;
		}
	}

	private IEnumerator MonsterAppearSoundFadeOutCoroutine(float fadeTime)
	{
		List<AudioSource> fadeSourceList = new List<AudioSource>();
		List<float> startVolumeList = new List<float>();
		for (int i = 0; i < effectBgmList.Count; i++)
		{
			if (IsMonsterSound(effectBgmList[i].eFxSound) && effectBgmList[i].audioSource != null)
			{
				fadeSourceList.Add(effectBgmList[i].audioSource);
				startVolumeList.Add(effectBgmList[i].audioSource.volume);
			}
		}

		float elapsed = 0.0f;
		while (elapsed < fadeTime)
		{
			yield return null;

			elapsed += Time.deltaTime;
			float rate = 1.0f - Mathf.Clamp01(elapsed / fadeTime);
			for (int i = 0; i < fadeSourceList.Count; i++)
			{
				if (fadeSourceList[i] != null)
				{
					fadeSourceList[i].volume = startVolumeList[i] * rate;
				}
			}
		}

		isMonsterSoundFadeOut = false;
		EndMonsterAppearSound();
	}

	private void EndMonsterAppearSound()
	{
		RemoveAllMosterEffectBgm();
		BgmMuteOn(false);
	}
	#endregion

	#region Volume / Mute
	private bool IsBgmMute()
	{
		return isBgmMute || ApplicationManager.forceBgmMute;
	}

	private bool IsFxMute()
	{
		return isFxMute || ApplicationManager.forceFxMute;
	}

	private void ResetMute()
	{
		if (bgmAudioSource != null)
		{
			bgmAudioSource.mute = IsBgmMute();
		}

		if (fxAudioSource != null)
		{
			fxAudioSource.mute = IsFxMute();
		}

		for (int i = 0; i < effectBgmList.Count; i++)
		{
			if (effectBgmList[i].audioSource != null)
			{
				effectBgmList[i].audioSource.mute = GetEffectBgmMute(effectBgmList[i].eSoundType);
			}
		}
	}

	/// <summary>
	/// Mutes the field BGM (a chasing monster's music replaces it). The application-wide mute of
	/// ApplicationManager stays on whatever this sets.
	/// </summary>
	public void BgmMuteOn(bool isMute)
	{
		isBgmMute = isMute;
		ResetMute();
	}

	/// <summary>
	/// Mutes one-shot effects and the FX-type loops.
	/// </summary>
	public void FxMuteOn(bool isMute)
	{
		isFxMute = isMute;
		ResetMute();
	}

	/// <summary>
	/// Volume 0..1 of the field BGM; the loops follow ResetEffectBgmVolume.
	/// </summary>
	public void BgmVolume(float volume)
	{
		bgmVolume = Mathf.Clamp01(volume);
		if (bgmAudioSource != null)
		{
			bgmAudioSource.volume = bgmVolume;
		}
	}

	/// <summary>
	/// Volume 0..1 of the one-shot effects.
	/// </summary>
	public void FxVolume(float volume)
	{
		fxVolume = Mathf.Clamp01(volume);
		if (fxAudioSource != null)
		{
			fxAudioSource.volume = fxVolume;
		}
	}
	#endregion
}
