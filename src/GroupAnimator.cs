/*
 * Switches among zneGifAnimation components by name, keeping one current animation. Awake gathers
 * them from groupAnimations' children, stops each one, indexes them by lower-cased name, and
 * optionally starts awakeAniName.
 */
using System.Collections.Generic;
using UnityEngine;

public class GroupAnimator : MonoBehaviour
{
	private Dictionary<string, zneGifAnimation> _anim_dic = new Dictionary<string, zneGifAnimation>();

	public Transform groupAnimations;

	public zneGifAnimation[] _animations;

	private zneGifAnimation _current_animation;

	[SerializeField]
	private string awakeAniName = "idle";

	[SerializeField]
	private bool isAwakePlayAni = true;

	private void Awake()
	{
		// When groupAnimations has children, they replace any inspector-assigned _animations, and
		// a child without the component leaves a null slot.
		if (groupAnimations.childCount > 0)
		{
			int childIndex = 0;
			_animations = new zneGifAnimation[groupAnimations.childCount];
			foreach (Transform item in groupAnimations)
			{
				_animations[childIndex] = item.GetComponent<zneGifAnimation>();
				childIndex++;
			}
		}
		if (_animations == null || _animations.Length <= 0)
		{
			return;
		}
		foreach (zneGifAnimation gifAnimation in _animations)
		{
			if (gifAnimation == null)
			{
				// A null entry ends registration, so animations after it are not indexed.
				break;
			}
			if (gifAnimation._name == null || gifAnimation._name == "")
			{
				Debug.LogError("zneGifAnimation name is none. zneGifAnimation need name in SimpleAnimator!");
				continue;
			}
			gifAnimation._name = gifAnimation._name.ToLower();
			gifAnimation._autoChangeTexture = true;
			gifAnimation.Stop();
			// Names must be unique after lower-casing, because Dictionary.Add throws on a
			// duplicate key.
			_anim_dic.Add(gifAnimation._name, gifAnimation);
		}
		if (isAwakePlayAni)
		{
			SetAnimation(awakeAniName);
		}
	}

	/// <summary>
	/// Keys are lower-case, so a name must be passed in lower case to match, and unknown names are
	/// ignored. Requesting the current animation replays it without stopping it first, unlike
	/// SetAnimationForce.
	/// </summary>
	public void SetAnimation(string name)
	{
		zneGifAnimation value = null;
		if (_anim_dic.TryGetValue(name, out value))
		{
			if (value != _current_animation && _current_animation != null)
			{
				_current_animation.Stop();
			}
			value.Play();
			_current_animation = value;
		}
	}

	public void SetAnimationForce(string name)
	{
		zneGifAnimation value = null;
		if (_anim_dic.TryGetValue(name, out value))
		{
			if (_current_animation != null)
			{
				_current_animation.Stop();
			}
			value.Play();
			_current_animation = value;
		}
	}

	public bool IsPlayingCurrentAnimation()
	{
		if (null == _current_animation)
		{
			return false;
		}
		return _current_animation.IsPlaying();
	}

	public zneGifAnimation GetCurrentAnimation()
	{
		return _current_animation;
	}
}
