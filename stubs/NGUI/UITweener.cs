// Replacement for the NGUI library's UITweener: the base of the tweens. Once begun, it moves its
// factor from 0 to 1 over duration seconds (real time when ignoreTimeScale, game time otherwise),
// sets the tweened value each frame in Update, and disables itself when it arrives.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	public bool ignoreTimeScale = true;

	private float factor;

	private void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		factor += duration > 0f ? delta / duration : 1f;
		if (factor >= 1f)
		{
			factor = 1f;
			Sample(1f, true);
			enabled = false;
		}
		else
		{
			Sample(factor, false);
		}
	}

	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	// Starts (or restarts) the tween of type T on the object, adding it if missing.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}
		comp.duration = duration;
		comp.factor = 0f;
		comp.enabled = true;
		return comp;
	}

	// The end of Begin for a tween of no duration: it takes its end value at once and stops.
	protected static void FinishIfInstant(UITweener comp, float duration)
	{
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
	}
}
