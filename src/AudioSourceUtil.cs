/*
 * Static helpers that attach, configure and play AudioSources using the volumes stored in
 * DataManager. PlayBGM and PlayFx both go through Play, which records each source it starts in a
 * BGM or an FX list. SetPlayAudioSourceVolumeReset later walks those lists to apply new volumes
 * and to drop destroyed sources. SetEventSoundVolume does the same job for EventSound components
 * under the scene object named Map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class AudioSourceUtil
{
    /// <summary>
    /// 페이지 오픈시 AudioSouce 컴포넌트 있으면 가져오고 없으면 붙여준다
    /// </summary>
    /// <param name="audioSource">오디오소스</param>
    /// <param name="go">컴포넌트 추가할 게임오브젝트</param>
    public static void AddComponentAudioSource(ref AudioSource audioSource, GameObject go, bool playOnAwake = false)
    {
        // Only fills an empty reference. An existing component on go is reused as it is, and only
        // a newly added one gets these defaults.
        if (audioSource == null)
        {
            audioSource = go.transform.GetComponent<AudioSource>();

            if (audioSource == null)
            {
                audioSource = go.AddComponent<AudioSource>();
                audioSource.priority = 128;
                audioSource.volume = 1.0f;
                audioSource.pitch = 1.0f;
                audioSource.playOnAwake = playOnAwake;
            }
        }
    }

    public static void SetEventSoundVolume(float fxVolume, float bgmVolume)
    {
        GameObject goMap = GameObject.Find("Map");

        if (goMap == null)
        {
            return;
        }

        // Sounds whose type is neither BGM nor FX keep their volume.
        EventSound[] eventSounds = goMap.GetComponentsInChildren<EventSound>();

        if (eventSounds == null || eventSounds.Length < 1)
        {
            return;
        }

        for (int i = 0; i < eventSounds.Length; i++)
        {
            if (eventSounds[i].m_SoundType == AudioManager.E_SoundType.BGM)
            {
                eventSounds[i].SetVolume(bgmVolume);
            }
            else if (eventSounds[i].m_SoundType == AudioManager.E_SoundType.FX)
            {
                eventSounds[i].SetVolume(fxVolume);
            }
        }
    }

    /// <summary>
    /// Sources registered by Play, one entry per source. An entry compares equal to null after
    /// Unity destroys its source.
    /// </summary>
    private static List<AudioSource> playedFxAudioSourceList = new List<AudioSource>();
    private static List<AudioSource> playedBGMAudioSourceList = new List<AudioSource>();

    public static void SetPlayAudioSourceVolumeReset(float fxVolume, float bgmVolume)
    {
        SetAudioSourceVolumeReset(playedFxAudioSourceList, fxVolume);
        SetAudioSourceVolumeReset(playedBGMAudioSourceList, bgmVolume);
    }

    private static void SetAudioSourceVolumeReset(List<AudioSource> audioSourceList, float volume)
    {
        List<AudioSource> nullSource = new List<AudioSource>();

        if (audioSourceList == null)
        {
            return;
        }
        for (int i = 0; i < audioSourceList.Count; i++)
        {
            // Destroyed sources are collected and removed after the loop, so the list is not
            // changed while it is being indexed.
            if (audioSourceList[i] == null)
            {
                nullSource.Add(audioSourceList[i]);
                continue;
            }
            audioSourceList[i].volume = volume;
        }

        if (nullSource == null)
        {
            return;
        }

        for (int i = 0; i < nullSource.Count; i++)
        {
            audioSourceList.Remove(nullSource[i]);
        }
    }

    /// <summary>
    /// 오디오 소스를 셋팅한다.
    /// </summary>
    /// <param name="audioSource"> 셋팅할 오디오 소스 </param>
    /// <param name="audioClip"> 셋팅할 오디오 클립 </param>
    /// <param name="loop"> 루프 재생 여부 </param>
    public static void PlayBGM(ref AudioSource audioSource, ref AudioClip audioClip, bool loop = false)
    {
        Play(ref audioSource, ref audioClip, playedBGMAudioSourceList, loop, DataManager.Instance.GetMusicVolumeValue());
    }

    public static void PlayFx(ref AudioSource audioSource, ref AudioClip audioClip, bool loop = false)
    {
        Play(ref audioSource, ref audioClip, playedFxAudioSourceList, loop, DataManager.Instance.GetFxVolumeValue());
    }

    private static void Play(ref AudioSource audioSource, ref AudioClip audioClip, List<AudioSource> AddAudioSouceList, bool loop, float volume)
    {
        if (audioSource == null)
        {
            return;
        }

        if (audioSource.gameObject.activeSelf == false)
        {
            return;
        }

        // Stopping comes before the clip check, so a null clip still silences the source. A source
        // on an inactive object is left untouched.
        audioSource.Stop();

        if (audioClip == null)
        {
            return;
        }

        // Contains keeps each source in the list only once, however often it is replayed.
        if (!AddAudioSouceList.Contains(audioSource))
        {
            AddAudioSouceList.Add(audioSource);
        }

        audioSource.clip = audioClip;
        audioSource.volume = volume;
        audioSource.loop = loop;
        audioSource.Play();
    }

    public static void PlayFxOneShot(ref AudioSource audioSource, ref AudioClip audioClip, bool loop = false)
    {
        if (audioSource == null)
        {
            return;
        }

        if (audioSource.gameObject.activeSelf == false)
        {
            return;
        }

        if (audioClip == null)
        {
            return;
        }

        // Does not stop the current clip or add the source to the FX list, so one-shots can
        // overlap what is already playing.
        audioSource.volume = DataManager.Instance.GetFxVolumeValue();
        audioSource.loop = loop;
        audioSource.PlayOneShot(audioClip);
    }
}
