/*
 * Shows a radial wheel at a target that fills while the interaction key is held and then calls a
 * success or fail delegate. UnLockEvent and SearchEvent set up the sound and the fill step, then
 * StartWheel moves the wheel, stores the delegates and runs WheelCoroutine. The coroutine adds
 * plusValue on each tick while the key is down. It ends in success once the fill reaches 1, and in
 * failure when the key is up. eventFuncOn is false while a run is waiting for its callback, which
 * lets StopWheel and the coroutine fire at most one delegate per start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActiveWheel : MonoBehaviour
{
    [SerializeField]
    private UISprite activeWheel = null;
    [SerializeField]
    private UISprite bgWheel = null;

    /// <summary>
    /// Fill step used for unlock runs; UnLockEvent copies it into plusValue unless a custom speed
    /// is passed.
    /// </summary>
    [SerializeField]
    private float unlockPlusValue = 0.01f;
    /// <summary>
    /// 서치 스피드 빠르게 하려면 값 높여야 함 !!
    /// </summary>
    [SerializeField]
    private float searchPlusValue = 0.03f;
    /// <summary>
    /// Fill step for the current run. At 0.03 the fill is about 0.99 after 33 held ticks, passes 1
    /// on the 34th, and the next tick ends the run in success.
    /// </summary>
    private float plusValue = 0.05f;

    /// <summary>
    /// Fill change applied on a key-up tick. A custom-speed call overwrites it, and the new value
    /// stays for later runs that don't pass one.
    /// </summary>
    [SerializeField]
    private float minusValue = -0.001f;

    /// <summary>
    /// Set true once a callback fires or the wheel is reset or stopped. StartWheel clears it for a
    /// new run.
    /// </summary>
    private bool eventFuncOn = false;

    private MoveChar.NavigatorFunc successFunc = null;
    private MoveChar.NavigatorFunc failFunc = null;

    private AudioSource audioSource = null;

    private void Start()
    {
        SetSpriteActive(false);
    }

    private void SetSpriteActive(bool active)
    {
        activeWheel.gameObject.SetActive(active);
        bgWheel.gameObject.SetActive(active);
    }

    /// <summary>
    /// Differs from SearchEvent only in its default step. The audio source is only prepared here;
    /// the coroutine plays it while the key is held.
    /// </summary>
    public void UnLockEvent(ref AudioSource _audioSource, ref AudioClip searchSound, bool isCustomSpeed, float wheelPlusValue, float wheelMinusValue, Transform targetTm, MoveChar.NavigatorFunc successEvent, MoveChar.NavigatorFunc failEvent)
    {
        audioSource = _audioSource;
        audioSource.clip = searchSound;
        audioSource.volume = DataManager.Instance.GetFxVolumeValue();

        plusValue = unlockPlusValue;
        if (isCustomSpeed)
        {
            plusValue = wheelPlusValue;
            minusValue = wheelMinusValue;
        }

        StartWheel(targetTm, successEvent, failEvent);
    }

    public void SearchEvent(ref AudioSource _audioSource, ref AudioClip searchSound, bool isCustomSpeed, float wheelPlusValue, float wheelMinusValue, Transform targetTm, MoveChar.NavigatorFunc successEvent, MoveChar.NavigatorFunc failEvent)
    {
        audioSource = _audioSource;
        audioSource.clip = searchSound;
        audioSource.volume = DataManager.Instance.GetFxVolumeValue();

        plusValue = searchPlusValue;
        if (isCustomSpeed)
        {
            plusValue = wheelPlusValue;
            minusValue = wheelMinusValue;
        }

        StartWheel(targetTm, successEvent, failEvent);
    }

    private void StartWheel(Transform targetTm, MoveChar.NavigatorFunc successEvent, MoveChar.NavigatorFunc failEvent)
    {
        // The string form matches the string-started coroutine. A running wheel is cancelled
        // without firing its old callbacks, and the new callbacks then replace them.
        StopCoroutine("WheelCoroutine");

        SetSpriteActive(true);
        transform.position = targetTm.position;

        successFunc = successEvent;
        failFunc = failEvent;

        eventFuncOn = false;

        StartCoroutine("WheelCoroutine");
    }

    public void InitWheel()
    {
        // Ends every coroutine on this component, including a running wheel, and fires no
        // callback.
        StopAllCoroutines();
        if (activeWheel == null)
        {
            activeWheel = transform.Find("activeWheel").GetComponent<UISprite>();
        }

        activeWheel.fillAmount = 0f;
        successFunc = null;
        failFunc = null;
        SetSpriteActive(false);
        eventFuncOn = true;
    }

    public void StopWheel()
    {
        // Nothing is pending, because the run already ended or was reset, so a second stop does
        // not fire failFunc again.
        if (eventFuncOn)
        {
            return;
        }

        StopCoroutine("WheelCoroutine");

        if (failFunc != null)
        {
            failFunc();
        }

        eventFuncOn = true;
        Utility.Log("StopWheel()");
        SetSpriteActive(false);
    }



    private IEnumerator WheelCoroutine()
    {
        if (activeWheel == null)
        {
            activeWheel = transform.Find("activeWheel").GetComponent<UISprite>();
        }

        activeWheel.fillAmount = 0f;

        // Waits a frame, so the first key check does not happen in the same call that started the
        // wheel.
        yield return new WaitForSeconds(0f);

        bool isExit = false;
        bool eventSuccess = false;
        bool isPlaySound = false;

        while (!isExit)
        {
            if (SettingManager.PlayerInstance().OnInteractionKey(false))
            {
                if (isPlaySound == false)
                {
                    isPlaySound = true;
                    if (audioSource != null)
                    {
                        audioSource.Play();
                    }
                }
                // The fill is checked before it grows, so success is only seen on the tick after
                // the fill reaches 1.
                if (activeWheel.fillAmount < 1f)
                {
                    activeWheel.fillAmount += plusValue;
                }
                else if (activeWheel.fillAmount >= 1f)
                {
                    isExit = true;
                    eventSuccess = true;
                }
            }
            else
            {
                if (isPlaySound == true)
                {
                    isPlaySound = false;
                    if (audioSource != null)
                    {
                        audioSource.Stop();
                    }
                }
                // A key-up tick always ends the loop as a failure. The single decrement below only
                // lowers the fill that is shown before the wheel hides.
                isExit = true;
                eventSuccess = false;
                if (activeWheel.fillAmount > 0f)
                {
                    activeWheel.fillAmount += minusValue;
                }
                else if (activeWheel.fillAmount <= 0f)
                {
                    isExit = true;
                    eventSuccess = false;
                }
            }
            yield return new WaitForSeconds(0.01f);
        }

        // The pauses let the final fill stay visible before the sprites hide and the callback
        // runs.
        yield return new WaitForSeconds(0.2f);

        SetSpriteActive(false);

        yield return new WaitForSeconds(0.1f);

        // Marks the run finished before calling out, so a StopWheel made from inside a callback
        // does nothing.
        if (eventFuncOn == false)
        {
            eventFuncOn = true;

            if (eventSuccess)
            {
                if (successFunc != null)
                {
                    successFunc();
                    Utility.Log("Wheel Success Event On");
                }
            }
            else
            {
                if (failFunc != null)
                {
                    failFunc();
                    Utility.Log("Wheel Fail Event On");
                }
            }
        }
    }
}
