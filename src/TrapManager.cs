/*
 * Runs a trap as an endless state loop driven by TrapCoroutine, which is started on enable and
 * stopped on disable or destroy. Init runs once and leaves the state at IDLE. After that the cycle
 * is idle, attack, disappear, ready (moved to a random tile and hidden) and appear. Each state
 * handler chooses the next state before it finishes. The handlers share the group animator, the
 * audio source and the event navigator. Move events run through MoveEventCoroutine and only take
 * effect when isMoveEvent is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrapManager : MonoBehaviour
{
    public enum E_TrapType
    {
        BOMB,
        BLEEDER,
        FALLEN_GHOST
    }

    /// <summary>
    /// Only TrapCoroutine reads this state. The APPEAR default is replaced by IDLE once Init
    /// completes.
    /// </summary>
    private enum E_TrapState
    {
        APPEAR,
        IDLE,
        ATTACK,
        DISAPPEAR,
        READY
    }

    /// <summary>
    /// appearDelay is how long the trap stays hidden at the end of OnReady. idleDelay caps how long
    /// idle lasts before an attack. disappearPrepareDelay is the pause after the attack move.
    /// </summary>
    public float appearDelay = 5f;
    public float idleDelay = 5f;
    public float disappearPrepareDelay = 5f;
    /// <summary>
    /// The navigator event opens attackStartTime seconds into the attack and stays open for
    /// attackEndTime seconds. For example, 0.5 and 1 give a window from 0.5 s to 1.5 s.
    /// </summary>
    public float attackStartTime = 0.5f;
    public float attackEndTime = 1f;

    /// <summary>
    /// When this is false, every MoveEventCoroutine call only yields and does not move or scale
    /// anything.
    /// </summary>
    public bool isMoveEvent = false;

    public TrapMoveEvent trapMoveEvent_Appear;
    public TrapMoveEvent trapMoveEvent_Idle;
    public TrapMoveEvent trapMoveEvent_Attack;
    public TrapMoveEvent trapMoveEvent_Disappear;

    public List<GameObject> moveTargetList;

    public string appearAniName;
    public string idleAniName;

    public string[] attackAniNames;
    public string[] disappearAniNames;

    /// <summary>
    /// OnReady picks one of these tiles at random. If none are configured, Init puts the parent
    /// TileManager here.
    /// </summary>
    public TileManager[] randomAppearTileTarget;

    public EventNavigator eventNavi;

    public AudioClip idleSoundClip;
    public AudioClip attackSoundClip;
    public AudioClip attackSuccessSoundClip;
    public AudioSource audioSource;

    public GameObject goTrap;

    public Transform tmTrapBody;

    public RangeCheck attackRangeCheck;

    private Material material;
    private bool isInit = false;
    
    private GroupAnimator groupAnimator;

    private E_TrapState eTrapState = E_TrapState.APPEAR;

    /// <summary>
    /// Captured in Init and reapplied after each reparent, so the trap keeps the same offset on
    /// every tile.
    /// </summary>
    private Vector3 originalLocalPosition = Vector3.zero;
    private void OnDestroy()
    {
        // Stopping by name matches the string-based StartCoroutine call in OnEnable.
        StopCoroutine("TrapCoroutine");
    }

    void OnEnable()
    {
        // Because Init is skipped after its first success, re-enabling resumes the loop from
        // whatever state was last stored.
        Init();
        StartCoroutine("TrapCoroutine");
    }
    
    void OnDisable()
    {
        StopCoroutine("TrapCoroutine");
    }

    void Init()
    {
        // isInit is only set at the end, so any early return below makes Init run again on the
        // next enable.
        if (isInit)
            return;

        if (goTrap == null)
            goTrap = this.transform.GetChild(0).gameObject;

        if (goTrap == null)
            return;

        groupAnimator = goTrap.GetComponent<GroupAnimator>();

        if (groupAnimator == null)
            return;

        if (randomAppearTileTarget == null || randomAppearTileTarget.Length == 0)
        {
            randomAppearTileTarget = new TileManager[] { this.GetComponentInParent<TileManager>() };
        }

        // Reading Renderer.material gives this renderer its own material instance.
        material = goTrap.GetComponentInChildren<Renderer>().material;

        originalLocalPosition = this.transform.localPosition;

        // The first cycle starts at idle, so the trap is visible in place before it is ever
        // relocated.
        eTrapState = E_TrapState.IDLE;

        if (eventNavi != null)
        {
            eventNavi.eventSoundClip = attackSuccessSoundClip;
            eventNavi.SetEventEnable(false);
        }

        // Damage checks stay off until OnIdle enables them, and OnIdle turns them off again when
        // it leaves.
        attackRangeCheck.enabled = false;

        if (goTrap != null)
        {
            tmTrapBody = goTrap.transform.Find("plane_etcBody");
        }

        // The Z offset cancels the trap's own local Z so the navigator sits at the configured depth.
        float naviPosZ = SettingManager.EtcObjectInstance().NaviLocalPositionZ - this.transform.localPosition.z;
        // naviPosZ is computed once from the z at init. For example, NaviLocalPositionZ -1 with
        // trap z 0.5 gives -1.5, so the navigator ends at -1. OnReady restores the same local
        // position, so this stays valid after moves.
        if (eventNavi != null)
            eventNavi.transform.localPosition = new Vector3(0, 0, naviPosZ);

        isInit = true;        
    }

    IEnumerator TrapCoroutine()
    {
        while (true)
        {
            // Each handler is awaited with yield return StartCoroutine, so only one state handler
            // runs at a time.
            switch (eTrapState)
            {
                case E_TrapState.APPEAR:
                    yield return StartCoroutine(OnAppear());
                    break;
                case E_TrapState.IDLE:
                    yield return StartCoroutine(OnIdle());
                    break;
                case E_TrapState.ATTACK:
                    yield return StartCoroutine(OnAttack());
                    break;
                case E_TrapState.DISAPPEAR:
                    yield return StartCoroutine(OnDisappear());
                    break;
                case E_TrapState.READY:
                    yield return StartCoroutine(OnReady());
                    break;
            }
        }
    }
    
    IEnumerator OnReady()
    {
        // Range is max-exclusive for ints. With three tiles, the index is 0, 1 or 2.
        int tileIndex = Random.Range(0, randomAppearTileTarget.Length);
        Transform targetTile = randomAppearTileTarget[tileIndex].transform.Find("Etc");

        if (targetTile == null)
        {
            targetTile = this.transform.Find("Etc");
        }

        this.transform.SetParent(targetTile);
        // SetParent keeps the world position by default, so the local offset is reset explicitly.
        this.transform.localPosition = originalLocalPosition;

        // The state is set before the delay, so the loop goes on to OnAppear when this handler
        // ends.
        eTrapState = E_TrapState.APPEAR;

        if (groupAnimator.GetCurrentAnimation() != null)
        {
            groupAnimator.GetCurrentAnimation().Stop();
        }

        goTrap.SetActive(false);
        // Stops the idle sound that OnIdle started.
        audioSource.Stop();
        yield return new WaitForSeconds(appearDelay);
    }

    IEnumerator OnAppear()
    {
        goTrap.SetActive(true);

        // Not awaited, so the move runs alongside the appear animation.
        StartCoroutine(MoveEventCoroutine(trapMoveEvent_Appear));

        groupAnimator.SetAnimation(appearAniName);
        yield return new WaitForSeconds(0.01f);

        // The do-while polls at least once, then every 0.01 s until the animation stops.
        do
        {
            yield return new WaitForSeconds(0.01f);
        } while (groupAnimator.IsPlayingCurrentAnimation());
        
        yield return new WaitForSeconds(0.1f);

        eTrapState = E_TrapState.IDLE;
        yield return 0;
    }

    IEnumerator OnIdle()
    {
        groupAnimator.SetAnimation(idleAniName);
        StartCoroutine(MoveEventCoroutine(trapMoveEvent_Idle));

        attackRangeCheck.enabled = true;

        AudioSourceUtil.PlayFx(ref audioSource, ref idleSoundClip, true);

        bool isExit = false;
        float waitIdleStateEnd = 0;
        // The counter adds a nominal 0.01 per pass, but WaitForSeconds resolves at frame
        // granularity. At 60 fps, idleDelay 5 takes 500 passes, about 8.3 s of real time.
        float waitValue = 0.01f;
        while (!isExit)
        {
            yield return new WaitForSeconds(waitValue);

            // A detected hit ends idle early. A timeout also leads to ATTACK, so the trap attacks
            // either way.
            if (attackRangeCheck.CheckOnDamage())
            {
                isExit = true;
                break;
            }

            if (waitIdleStateEnd >= idleDelay)
            {
                isExit = true;
                break;
            }

            waitIdleStateEnd += waitValue;
        }

        eTrapState = E_TrapState.ATTACK;
        attackRangeCheck.enabled = false;

        yield return 0;
    }

    IEnumerator OnAttackEvent()
    {
        yield return new WaitForSeconds(attackStartTime);

        AudioSourceUtil.PlayFxOneShot(ref audioSource, ref attackSoundClip, false);
        
        if (eventNavi != null)            
            eventNavi.SetEventEnable(true);

        yield return new WaitForSeconds(attackEndTime);

        if (eventNavi != null)
            eventNavi.SetEventEnable(false);

        yield return 0;
    }

    IEnumerator OnAttack()
    {
        // The event window runs concurrently with the attack animations.
        StartCoroutine(OnAttackEvent());

        // With a single name, the animation is set without waiting, and the attack move starts at
        // once. With zero names, no animation is set.
        bool waitNextAni = (attackAniNames.Length > 1);

        for (int i = 0; i < attackAniNames.Length; ++i)
        {
            groupAnimator.SetAnimation(attackAniNames[i]);
            if (waitNextAni)
            {
                do
                {
                    yield return new WaitForSeconds(0.001f);
                } while (groupAnimator.IsPlayingCurrentAnimation());
            }
        }

        // This move is awaited, unlike the others, so disappearPrepareDelay is counted from the
        // end of the move.
        yield return StartCoroutine(MoveEventCoroutine(trapMoveEvent_Attack));

        yield return new WaitForSeconds(disappearPrepareDelay);
  
        eTrapState = E_TrapState.DISAPPEAR;
        yield return 0;
    }

    IEnumerator OnDisappear()
    {
        StartCoroutine(MoveEventCoroutine(trapMoveEvent_Disappear));

        for (int i = 0; i < disappearAniNames.Length; ++i)
        {
            groupAnimator.SetAnimation(disappearAniNames[i]);            
            // Every disappear animation is awaited, even when there is only one.
            do
            {
                yield return new WaitForSeconds(0.001f);
            } while (groupAnimator.IsPlayingCurrentAnimation());
        }

        yield return new WaitForSeconds(0.01f);

        // READY relocates and hides the trap before the next appearance.
        eTrapState = E_TrapState.READY;
        yield return 0;
    }

    /// <summary>
    /// Places the trap at the start target and applies a non-zero bodyScale, since a zero vector
    /// means the scale is left alone. After one yield, it steps toward the end target every 0.01 s.
    /// speed is a distance per step, not per second. For example, a distance of 1, speed 0.1 and
    /// acceleration 0 takes 10 steps.
    /// </summary>
    IEnumerator MoveEventCoroutine(TrapMoveEvent trapMoveEvent)
    {
        if (goTrap != null)
        {
            if (isMoveEvent)
            {
                if (trapMoveEvent.startPositionTarget != null)
                    goTrap.transform.position = trapMoveEvent.startPositionTarget.transform.position;
                
                if (!trapMoveEvent.bodyScale.Equals(Vector3.zero))
                    tmTrapBody.localScale = trapMoveEvent.bodyScale;

                yield return 0;

                if (trapMoveEvent.endPositionTarget != null)
                {
                    bool isExit = false;
                    Vector3 endLocalPosition = trapMoveEvent.endPositionTarget.transform.localPosition;
                    Vector3 startLocalPosition = trapMoveEvent.startPositionTarget.transform.localPosition;
                    float maxMoveDistance = Vector3.Distance(startLocalPosition, endLocalPosition);
                    Vector3 velocity = trapMoveEvent.endPositionTarget.transform.localPosition - trapMoveEvent.startPositionTarget.transform.localPosition;
                    Vector3 velocityNormalized = velocity.normalized;
                    velocity = velocityNormalized * trapMoveEvent.speed;

                    while (!isExit)
                    {
                        // The loop stops once the distance from the start reaches the full length.
                        // The last step can therefore pass the end target by up to one step.
                        if (Vector3.Distance(startLocalPosition, goTrap.transform.localPosition) >= maxMoveDistance)
                        {
                            isExit = true;
                            break;
                        }

                        goTrap.transform.localPosition += velocity;
                        // The step grows by acceleration after each move, so step n is speed plus
                        // (n-1) times acceleration.
                        velocity += velocityNormalized * trapMoveEvent.acceleration;
                        yield return new WaitForSeconds(0.01f);
                    }
                }
            }
        }

        yield return 0;
    }
}
