/*
 * Drives a side-view player character: input code calls StartMove, MoveWalk, RunMode, OnEvade,
 * OnHold and OnOffFlashLight to set flags, and Update turns those flags into CharacterController
 * movement, a facing flip and a SetBehavior call every frame. SetBehavior passes one behavior on
 * to SetAnimation, SetFlashAni and SetSound. SetAnimation and SetSound ignore a repeat of their
 * stored state, so the per-frame calls only act on changes. One-shot clips (flashlight toggles,
 * evade, random idles) set _checkOnceAni, and Update waits for the GroupAnimator clip to stop
 * before OnceAniEnd runs the follow-up in OnStopAniFunc. Init must run before Update, because it
 * assigns the animator and controller that Update dereferences.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(GroupAnimator))]
[RequireComponent(typeof(CharacterController))]

public class CharControl : MonoBehaviour
{	// 비헤비어 스테이트
	/// <summary>
	/// MAX is never set as a real behavior. It is the starting value of audioState and
	/// curBehaviorState, so the first call with any real behavior counts as a change.
	/// </summary>
	public enum eBehavior {
        IDLE, WALK, RUN, LIGHT_ON, LIGHT_OFF,DEAD,EVADE, HOLD, MAX
	};

    public bool isEvadingVar
    {
        get
        {
            return _evading;
        }
    }
    public bool isHoldingVar
    {
        get
        {
            return _holding;
        }
    }

    /// <summary>
    /// MoveWalk picks one of these three speeds for _moveSpeed, and crouch takes priority over run.
    /// </summary>
    const float walkSpeed = 35;		// 걷는 속도
    const float slowWalkSpeed = 2.5f;		// 느린 걷기속도
    const float runWalkSpeed = 100;		// 뛰는 속도
    /// <summary>
    /// Seconds OnFlashLightCoroutine waits after the light_on clip ends before SetFlashLight(true)
    /// shows the light.
    /// </summary>
    const float flashOnSpeed = 0.1f;		// 후레쉬 키는 속도
    /// <summary>
    /// Minimum gap between evades, because OnEvadeCoroutine clears _delayEvading only after this
    /// wait.
    /// </summary>
    const float dealyEvadeTime = 1.0f;

    // 애니메이터
    GroupAnimator _animator;
    // 캐릭터 컨트롤러
    CharacterController _char_con;

    bool _moving;
    bool _holding;
    /// <summary>
    /// OnHold sets this countdown to 15, and each ReduceHoldDelay call lowers it by one.
    /// IsHoldDelay reports whether it is still above zero.
    /// </summary>
    int holdingDelay;
    bool _evading;
    /// <summary>
    /// Cooldown gate for OnEvade: true from an accepted evade until dealyEvadeTime has passed.
    /// </summary>
    bool _delayEvading;

    /// <summary>
    /// Update uses only the x component for motion. The y component matters only during
    /// normalisation in StartMove.
    /// </summary>
    Vector3 _moving_dir;
    float _moveSpeed = 50;

    /// <summary>
    /// Unsigned x scale captured in Init. Update applies it as negative or positive to face left or
    /// right.
    /// </summary>
    float playerScaleX;
    bool _checkRun;
    bool _checkCrouch;
    bool _checkOnceAni;     // 한번만 재생하는 애니메이션
    bool _checkDead;
    bool _flashLight_On;    // 전등 온상태 체크

    public GameObject _viewFlash; // 앞에비춰지는 광원
    public GameObject _viewFlash_X; // 앞에비춰지는 광원
    public GameObject _viewFlashLight; // 앞에비춰지는 광원
    public GameObject _viewHold;

    [SerializeField] private GameObject _viewCabinet;      // 캐비닛으로 숨었을때 가려진 뷰

    public GameObject _body;       // 캐릭터 옷

    public GameObject _Shadow;       // 그림자

    public Animation _flashAni;       // 플래시 애니
    AudioSource audioSource;
    /// <summary>
    /// Last sound and last animated behavior applied, which SetSound and SetAnimation compare
    /// against to skip repeats. The Check*State queries read curBehaviorState, so they follow what
    /// was last animated, not the input flags.
    /// </summary>
    eBehavior audioState = eBehavior.MAX;
    eBehavior curBehaviorState = eBehavior.MAX;


    public AudioClip audioClip_Walk_Hall;
    public AudioClip audioClip_Run_Hall;
    public AudioClip audioClip_Walk_Asphalt;
    public AudioClip audioClip_Run_Asphalt;
    public AudioClip audioClip_LightOn;
    public AudioClip audioStair;

    public AudioClip audioClip_Heartbeat;
    public AudioClip audioEvade;

    MapCheckManager mapCheckManager = null;

    /// <summary>
    /// Seconds of repeated idle collected by SetIdleRandomAni. It is reset whenever the animated
    /// behavior changes.
    /// </summary>
    float idleRandAniTime;

    bool randomIdleAniStop = false;

    public void SetCabinetTiltActive(bool isActive)
    {
        if (_viewCabinet == null)
        {
            return; 
        }

        _viewCabinet.gameObject.SetActive(isActive);
    }

    /// <summary>
    /// True while the last animated behavior is a flashlight toggle, LIGHT_ON or LIGHT_OFF.
    /// </summary>
    public bool CheckFlashOnOffState()
    {
        bool bRet = false;
        if (curBehaviorState == eBehavior.LIGHT_OFF ||
            curBehaviorState == eBehavior.LIGHT_ON)
        {
            bRet = true;
        }
        return bRet;
    }

    public bool CheckEvadeState()
    {
        bool bRet = false;
        if (curBehaviorState == eBehavior.EVADE)
        {
            bRet = true;
        }
        return bRet;
    }

    public bool CheckHoldState()
    {
        bool bRet = false;
        if (curBehaviorState == eBehavior.HOLD)
        {
            bRet = true;
        }
        return bRet;
    }

    public bool CheckMoveState()
    {
        bool bRet = false;
        if (curBehaviorState == eBehavior.WALK ||
            curBehaviorState == eBehavior.RUN)
        {
            bRet = true;
        }
        return bRet;
    }

    public bool CheckOnceAniPlaying()
    {
        return _checkOnceAni;
    }

    /// <summary>
    /// Hides or shows the clothing and the shadow together, skipping whichever is unassigned.
    /// </summary>
    public void ActiveBody(bool isActive)
    {
        if (_body != null)
        {
            _body.SetActive(isActive);
        }
        if (_Shadow != null)
        {
            _Shadow.SetActive(isActive);
        }

    }

    /// <summary>
    /// Fills only references that are still null, so inspector assignments win and repeated calls
    /// change nothing. When _flashAni is unassigned, a direct child named ViewFlashLight with an
    /// Animation component must exist. Only the hall and effect clips have Resources fallbacks; the
    /// asphalt clips come only from the inspector.
    /// </summary>
    public void Init()
	{
		if(_animator == null)
            _animator = GetComponent<GroupAnimator>();

		
		if(_char_con == null)
			_char_con = GetComponent<CharacterController>();
		
        // Stored as an absolute value so that later code can set facing by sign, whatever the
        // scale was at Init time.
        playerScaleX = Mathf.Abs(this.transform.localScale.x);

        if (mapCheckManager == null)
        {
            // The non-generic GetComponentInChildren also searches this object itself but skips
            // inactive children, unlike GetMapCheckManager.
            mapCheckManager = (MapCheckManager)gameObject.GetComponentInChildren(typeof(MapCheckManager));
        }

        if (_flashAni == null)
        {
            _flashAni = transform.Find("ViewFlashLight").GetComponent<Animation>();
        }

        if (audioClip_Walk_Hall == null)
        {
            audioClip_Walk_Hall = Resources.Load("Coma/Sounds/Fx/H_Walk_Hall" , typeof(AudioClip)) as AudioClip;
        }
        if (audioClip_Run_Hall == null)
        {
            audioClip_Run_Hall = Resources.Load("Coma/Sounds/Fx/H_Run_Hall" , typeof(AudioClip)) as AudioClip;
        }
        if (audioClip_LightOn == null)
        {
            audioClip_LightOn = Resources.Load("Coma/Sounds/Fx/Lighton" , typeof(AudioClip)) as AudioClip;
        }
        if (audioClip_Heartbeat == null)
        {
            audioClip_Heartbeat = Resources.Load("Coma/Sounds/Fx/Heartbeat" , typeof(AudioClip)) as AudioClip;
        }
        if (audioEvade == null)
        {
            audioEvade = Resources.Load("Coma/Sounds/Fx/Evade" , typeof(AudioClip)) as AudioClip;
        }

        // audioSource is passed by ref so the helper can assign it. SetSound returns early while
        // it is null.
        AudioSourceUtil.AddComponentAudioSource(ref audioSource , gameObject);

		// Plays the no-flashlight idle clip without touching curBehaviorState, which stays MAX
		// until the first SetBehavior.
		_animator.SetAnimation("idle_x");
	}

    /// <summary>
    /// Lazy lookup that includes inactive children and keeps the first match. It returns null when
    /// there is none and searches again on the next call.
    /// </summary>
    public MapCheckManager GetMapCheckManager()
    {
        if (mapCheckManager == null)
        {
            MapCheckManager[] mapCheck = transform.GetComponentsInChildren<MapCheckManager>(true);
            if (mapCheck != null && mapCheck.Length > 0)
            {
                mapCheckManager = mapCheck[0];
            }
        }

        return mapCheckManager;
    }

    /// <summary>
    /// The ground type defaults to the map setting and is overridden by the map check manager when
    /// one was found. Any type other than ASPHALT uses the hall clip.
    /// </summary>
    AudioClip GetAudioWalkClip()
    {
        MapManager.E_MapGroundType groundType = SettingManager.MapSettingInstance.baseMapGroundType;
        if (mapCheckManager != null)
        {
            groundType = mapCheckManager.GetCurretMapGroundType();
        }

        if (groundType == MapManager.E_MapGroundType.ASPHALT)
        {
            return audioClip_Walk_Asphalt;
        }
        else
        {
            return audioClip_Walk_Hall;
        }
    }
    /// <summary>
    /// Same ground selection as GetAudioWalkClip, applied to the run clips.
    /// </summary>
    AudioClip GetAudioRunClip()
    {
        MapManager.E_MapGroundType groundType = SettingManager.MapSettingInstance.baseMapGroundType;
        if (mapCheckManager != null)
        {
            groundType = mapCheckManager.GetCurretMapGroundType();
        }

        if (groundType == MapManager.E_MapGroundType.ASPHALT)
        {
            return audioClip_Run_Asphalt;
        }
        else
        {
            return audioClip_Run_Hall;
        }
    }

    /// <summary>
    /// Returns when the requested behavior equals audioState, so Update's per-frame calls do not
    /// restart the looping walk or run clip. LIGHT_ON and LIGHT_OFF share one clip but store
    /// different audioState values, so each toggle replays it.
    /// </summary>
    void SetSound(eBehavior ebehavior, bool loop = true)
    {
        AudioClip aud = null;
        if (audioSource == null)
            return;

        if (ebehavior == audioState)
            return;

        switch (ebehavior)
        {
            case eBehavior.LIGHT_ON:
                aud = audioClip_LightOn;
                audioState = eBehavior.LIGHT_ON;
                break;
            case eBehavior.LIGHT_OFF:
                aud = audioClip_LightOn;
                audioState = eBehavior.LIGHT_OFF;
                break;
            case eBehavior.RUN:
                aud = GetAudioRunClip();
                audioState = eBehavior.RUN;
                break;
            case eBehavior.WALK:
                aud = GetAudioWalkClip();
                audioState = eBehavior.WALK;
                break;
            case eBehavior.HOLD:
                aud = audioClip_Heartbeat;
                audioState = eBehavior.HOLD;
                break;
            case eBehavior.EVADE:
                aud = audioEvade;
                audioState = eBehavior.EVADE;
                break;
            // IDLE and any unlisted behavior record IDLE and hand PlayFx a null clip.
            default:
                audioState = eBehavior.IDLE;
                break;
        }
        AudioSourceUtil.PlayFx(ref audioSource , ref aud , loop);
    }

    /// <summary>
    /// Update calls this once the current one-shot clip stops. The follow-up runs before the flag
    /// clears, so OnStopAniFunc still sees the state that produced the clip.
    /// </summary>
    public void OnceAniEnd()
    {
        OnStopAniFunc();
        _checkOnceAni = false;
    }

    /// <summary>
    /// Turns the light off through the normal toggle first, so "dead" is chosen with the light off
    /// and receives the _x suffix. _checkDead then freezes Update, so nothing overrides the death
    /// clip.
    /// </summary>
    public void OnDead()
    {
        if(_flashLight_On)
        {
            OnOffFlashLight();
        }
        _checkDead = true;
        SetBehavior(eBehavior.DEAD);
    }

    public bool IsCheckDead()
    {
        return _checkDead;
    }

    /// <summary>
    /// Sends one behavior to animation, flashlight sway and sound. Only WALK, RUN and the default
    /// case touch the flashlight animation, and DEAD changes no sound.
    /// </summary>
    void SetBehavior(eBehavior ebehavior)
    { 
	
		switch(ebehavior)	{
            case eBehavior.DEAD:
                SetAnimation(eBehavior.DEAD);
                break;
            case eBehavior.EVADE:
                SetAnimation(eBehavior.EVADE);
                SetSound(eBehavior.EVADE,true);
                break;
            case eBehavior.HOLD:
                SetAnimation(eBehavior.HOLD);
                SetSound(eBehavior.HOLD , true);
                break;
            case eBehavior.LIGHT_ON:
                SetAnimation(eBehavior.LIGHT_ON);
                SetSound(eBehavior.LIGHT_ON , false);
                break;
            case eBehavior.LIGHT_OFF:
                SetAnimation(eBehavior.LIGHT_OFF);
                SetSound(eBehavior.LIGHT_OFF , false);
                break;
			case eBehavior.RUN:
				SetAnimation(eBehavior.RUN);
                SetFlashAni("flashRunAni");
                SetSound(eBehavior.RUN , true);
                break;	
			case eBehavior.WALK:
				SetAnimation(eBehavior.WALK);
                SetFlashAni("flashWalkAni");
                SetSound(eBehavior.WALK , true);
                break;							
			default:
				SetAnimation(eBehavior.IDLE);
                SetFlashAni("flashIdleani");
                SetSound(eBehavior.IDLE);
                break;
		}	
    }
	
	// Update is called once per frame
	void Update() {
		if(_checkDead) {
			return;
		}

		if(_moving) {
			// The -2 y term keeps pressing the controller downward and is also scaled by speed.
			// With walkSpeed 35, direction x 1 and deltaTime 0.02, the step is (0.7, -1.4, 0).
			Vector3 v = new Vector3(_moving_dir.x, -2, 0) * _moveSpeed * Time.deltaTime;
			_char_con.Move(v);

			if(_checkRun) {
				SetBehavior(eBehavior.RUN);
			}
			else if(!_checkCrouch){
				SetBehavior(eBehavior.WALK);
			}

			// A zero x leaves the current facing unchanged.
			if(_moving_dir.x < 0) {
				this.transform.localScale = new Vector3(-playerScaleX, this.transform.localScale.y, this.transform.localScale.z);
			}
			else if(_moving_dir.x > 0) {
				this.transform.localScale = new Vector3(playerScaleX, this.transform.localScale.y, this.transform.localScale.z);
			}
		}
        // 회피중
        else if (_evading)
        {
            // Evade reuses the direction and speed left by the last move, so the dodge continues
            // the way the character was heading.
            Vector3 v = new Vector3(_moving_dir.x, -2, 0) * _moveSpeed * Time.deltaTime;
            _char_con.Move(v);

            SetBehavior(eBehavior.EVADE);


            // Once the evade clip stops, OnceAniEnd clears _evading and returns to idle.
            if (_animator.GetCurrentAnimation().IsPlaying() == false)
            {
                OnceAniEnd();
            }
        }
        else if (_holding)
        {
            // Only StopMove or an evade clears _holding. A move takes precedence in the branch
            // order while it lasts.
            SetBehavior(eBehavior.HOLD);
        }
		else {
			Vector3 v = new Vector3(0, -2, 0) * _moveSpeed * Time.deltaTime;
			_char_con.Move(v);

            // A one-shot clip (flashlight toggle, random idle) holds off the switch to IDLE until
            // it finishes, so it is not cut short.
            if (_checkOnceAni)
            {
                if (_animator.GetCurrentAnimation().IsPlaying() == false)
                {
                    OnceAniEnd();
                }
            }
            else
            {
                SetBehavior(eBehavior.IDLE);
            }
		}

	}

    /// <summary>
    /// Lets other code force a behavior through the same animation and sound path that Update uses.
    /// </summary>
    public void ResetBehavior(eBehavior behavior)
    {
        SetBehavior(behavior);
    }

    //! 대기 애니메이션 중 랜덤으로 애니메이션이 재생된다. 
    void SetIdleRandomAni()
    {
        // Called only from SetAnimation while IDLE repeats. The threshold scales with
        // Time.timeScale: at 1 it fires after 10 accumulated seconds, at 0.5 after 5. Setting
        // _checkOnceAni makes Update wait for idle2 or idle3 to end, after which OnStopAniFunc
        // plays plain idle again.
        idleRandAniTime += Time.deltaTime;
        if (idleRandAniTime >= (Time.timeScale*10.0f))
        {
            idleRandAniTime = 0.0f;
            _checkOnceAni = true;
            // With int bounds the maximum is excluded, so nRand is 0 or 1 with even odds.
            int nRand = UnityEngine.Random.Range(0, 2);
            string strName = string.Empty;
            if( nRand == 0)
            {
                strName = "idle2";
            }
            else
            {
                strName = "idle3";
            }
            playAni(strName);
        }
    }

    //! 대기 애니메이션 재생 비활성화, false 면 랜덤재생 activate
    public void SetRandomIdleAni(bool isRandomIdleStop)
    {
        randomIdleAniStop = isRandomIdleStop;
    }


    // 행동을 컨트롤하는 함수	
    void SetAnimation(eBehavior aniBehavior) {
	
		// On a repeat it only advances the random idle timer. On a change it records the new
		// state, resets that timer and builds a clip name. For example, walking at night with the
		// light off while StatusManager reports run or evade impossible gives walk_groggy_night,
		// and playAni adds _x to make walk_groggy_night_x.
		if(curBehaviorState == aniBehavior) {
            if (aniBehavior == eBehavior.IDLE )
            {
                if (!randomIdleAniStop)
                {
                    SetIdleRandomAni();
                }
            }
            return;
		}
        idleRandAniTime = 0.0f;
		curBehaviorState = aniBehavior;
		
		string ani_name;		
		switch(aniBehavior)	{
            case eBehavior.EVADE:
                ani_name = "evade";
                break;
            case eBehavior.HOLD:
                ani_name = "hold";
                break;
            case eBehavior.LIGHT_ON:
                ani_name = "light_on";
                break;
            case eBehavior.LIGHT_OFF:
                ani_name = "light_off";
                break;
			case eBehavior.WALK:
                ani_name = "walk";
                if (StatusManager.Instance.IsPlayerRunPossible() == false || StatusManager.Instance.IsPlayerEvadePossible() == false)
                {
                    ani_name += "_groggy";
                }

                // Walking takes the night suffix only with the light off, while running takes it
                // at night regardless of the light.
                if (EnvironmentManager._Night && !_flashLight_On)
                {
                    ani_name += "_night";
                }
				break;	
			case eBehavior.RUN:
                ani_name = "run";
                if (EnvironmentManager._Night)
                {
                    ani_name += "_night";
                }
                break;
            case eBehavior.DEAD:
				ani_name = "dead";
				break;	
			default:
                ani_name = "idle";
				break;
		}	
		
		// 애니 플레이

		playAni(ani_name);
			
	}
	
    void playAni(string aniName)
    {
        // evade and hold have a single clip each. Every other name gets _x when the flashlight is
        // off, so each lit clip is expected to have an _x twin in the GroupAnimator.
        if(aniName == "evade" || aniName == "hold")
        {
            _animator.SetAnimation(aniName);
            return;
        }

        if (!_flashLight_On)
        {
            aniName += "_x";
        }
        _animator.SetAnimation(aniName);
    }

	// 이동시작
	public void StartMove(float dir_x, float dir_y, float speed) {
        // Starting a move cancels an evade. Because y is included in normalisation, only x reaches
        // Update: a touch offset of (3, 4) gives x 0.6, so the character moves at 60 percent of
        // speed. A zero vector normalises to zero, which keeps _moving true with no horizontal
        // travel.
        _evading = false;
        _moving = true;
		_moving_dir.x = dir_x;
		_moving_dir.y = dir_y;
		_moving_dir.z = 0;
		_moving_dir.Normalize();
		
		_moveSpeed = speed;
	}
	// 이동 끝
	public void StopMove() {
        // Clears every motion flag so the next Update falls to the idle branch. The zero Move call
        // itself moves nothing.
        _holding = false;
		_evading = false;
		_moving = false;
		_checkRun = false;
		_char_con.Move(Vector3.zero);
	}
	
	// 터치입력시, 터치해서 캐릭터를 이동 캣캣
	void OnTouchEnter(object[] pos_v2) {
		// 혹시 메인 카메라가 잘못 지정되어 있으면, 한번 더 확인
		if(Camera.main == null) {
			// pos_v2 must hold two boxed floats, screen x and y. Unboxing any other type throws
			// InvalidCastException.
			Utility.LogWarning("Camera Null");
			return;
		}
		
		// 터치된 지점을 2차원 벡터에 담은뒤
		Vector3 touch_pos = new Vector3((float)pos_v2[0], (float)pos_v2[1], 0);
			
		// 이동 시작함수 호출
		// 이동할 방향 = 터치된 지점 - 현재 캐릭터 위치			
		Vector3 char_pos = Camera.main.WorldToScreenPoint(this.transform.position);
		Vector3 dif = touch_pos - char_pos;
		StartMove(dif.x, dif.y, _moveSpeed);		
	}
	
	// 방향키로 캐릭터 이동
	public void MoveWalk(int dirX) {
        // Crouch is checked first, so crouching while running still moves at slowWalkSpeed 2.5.
        if(_checkCrouch)
        {
            _moveSpeed = slowWalkSpeed;
        }
        else if (_checkRun)
        {
			_moveSpeed = runWalkSpeed;
		}
		else
		{
			_moveSpeed = walkSpeed;
		}

		MoveFunc(dirX, _moveSpeed);
	}

	public void RunMode(bool check)
	{
		_checkRun = check;
	}

	void CrouchMode(bool check)
	{
		_checkCrouch = check;
	}
	
	void MoveFunc(int dirX, float speed)
	{
		// With y fixed at zero, normalisation turns any positive dirX into 1 and any negative dirX
		// into -1, so only the sign matters.
		Vector3 dif = new Vector3(dirX, 0, 0);
		StartMove(dif.x, dif.y, speed);	
	}
	
	void OnTouchDrag(object[] pos_v2) {
		// Uses the same direction rule as OnTouchEnter, recomputed from the character's current
		// screen position on each drag event.
		if(Camera.main == null) {
			Utility.LogWarning("Camera Null");
			return;
		}
		
		// 여기선 그냥 터치 입력 때와 똑같은 모션
		Vector3 touch_pos = new Vector3((float)pos_v2[0], (float)pos_v2[1], 0);		
		Vector3 char_pos = Camera.main.WorldToScreenPoint(this.transform.position);
		Vector3 dif = touch_pos - char_pos;
		
		StartMove(dif.x, dif.y, _moveSpeed);		
	}

    // 함수가 끝났을때 실행된다. 
    void OnStopAniFunc()
    {
        // After light_on, the light objects appear only once OnFlashLightCoroutine has waited
        // flashOnSpeed, and stopping by name first keeps a single pending coroutine. After a
        // random idle the state is still IDLE, so plain idle resumes. LIGHT_OFF needs nothing
        // here, because the next Update sets IDLE.
        switch (curBehaviorState)
        {
            case eBehavior.LIGHT_ON:
                {
                    StopCoroutine("OnFlashLightCoroutine");
                    StartCoroutine("OnFlashLightCoroutine", flashOnSpeed) ;
                }
                break;
            case eBehavior.IDLE:
                {
                    playAni("idle");
                }
                break;
            case eBehavior.EVADE:
                {
                    _evading = false;
                    SetBehavior(eBehavior.IDLE);
                }
                break;
        }
    }

    private IEnumerator OnFlashLightCoroutine(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        SetFlashLight(true);
    }

    void SetFlashLight(bool on)
    {

        // Reads EnvironmentManager._Night, not any argument. By day only _viewFlashLight follows
        // on. At night _viewFlash follows on and _viewFlash_X shows the opposite, so exactly one
        // of those two is visible. forceTiltOffMode hides all three whatever on is.
        if (ApplicationManager.forceTiltOffMode)
        {
            _viewFlash.SetActive(false);
            _viewFlashLight.SetActive(false);
            _viewFlash_X.SetActive(false);
            return;
        }

        if (!EnvironmentManager._Night)
        {
            _viewFlash.SetActive(false);
            _viewFlash_X.SetActive(false);
            _viewFlashLight.SetActive(on);
        }
        else
        {
            _viewFlash.SetActive(on);
            _viewFlash_X.SetActive(!on);
            _viewFlashLight.SetActive(on);
        }
    }

    public bool CheckFlashGet()
    {
        // False, with a logged error, when QuestManager is missing. Otherwise true once the quest
        // named by GetNoteNFlash is cleared.
        if(QuestManager.Instance == null)
        {
            Utility.LogError("Not Found QuestManager");
            return false;
        }

        return QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetNoteNFlash);
    }

    public bool isFlashLightOn()
    {
        return _flashLight_On;
    }

    public void OffFlashLight()
    {
        // Switches the light off at once and plays idle_x directly, without SetBehavior, so
        // curBehaviorState and the sound stay as they were.
        _flashLight_On = false;
        SetFlashLight(false);
        playAni("idle");

    }

    public bool OnOffFlashLight()
    {
		// Turning off hides the light immediately and cancels a pending turn-on. Turning on only
		// starts the light_on clip, and the light shows after that clip ends. Setting
		// _checkOnceAni before SetBehavior makes Update wait for the toggle clip. Returns the new
		// state.
		_flashLight_On = !_flashLight_On;

		if(!_flashLight_On)
		{
            StopCoroutine("OnFlashLightCoroutine");

            SetFlashLight(false);
		}

        _checkOnceAni = true;

        if (_flashLight_On)
        { 
            SetBehavior(eBehavior.LIGHT_ON);
        }
        else
        {
            SetBehavior(eBehavior.LIGHT_OFF);
        }

        return _flashLight_On;
    }

    public bool OnEvade()
    { 
        // Returns false while the cooldown is active. StartCoroutine runs the coroutine
        // synchronously up to its first yield, so _evading is already true when this returns, and
        // the next evade is accepted only after 1 second.
        _evading = false;
        if (!_delayEvading)
        {
            _delayEvading = true;

            StopCoroutine("OnEvadeCoroutine");
            StartCoroutine("OnEvadeCoroutine", dealyEvadeTime);

            return true;
        }
        return false;
    }

    private IEnumerator OnEvadeCoroutine(float waitTime)
    {
        _checkOnceAni = true;
        _holding = false;
        _moving = false;
        _evading = true;
        yield return new WaitForSeconds(waitTime);
        _delayEvading = false;

    }

    public void OnHold()
    {
        // Stops movement and evade. Update then keeps the hold clip and the heartbeat loop until
        // _holding is cleared.
        _evading = false;
        _holding = true;
        holdingDelay = 15;
        _moving = false;
    }

    public bool IsHoldDelay()
    {
        if(holdingDelay <= 0)
        {
            return false;
        }

        return true;
    }

    public void ReduceHoldDelay()
    {
        // Never goes below zero, so IsHoldDelay turns false after the 15th call following OnHold.
        if(holdingDelay > 0)
        {
            holdingDelay--;
        }
    }

    public bool CheckHoldGet()
    {
        // Same quest gate as CheckFlashGet, using the GetHold quest.
        if (QuestManager.Instance == null)
        {
            Utility.LogError("Not Found QuestManager");
            return false;
        }

        return QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetHold);
    }
    public bool CheckEvadeGet()
    {
        // Same quest gate as CheckFlashGet, using the GetEvade quest.
        if (QuestManager.Instance == null)
        {
            Utility.LogError("Not Found QuestManager");
            return false;
        }

        return QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetEvade);
    }

    void SetFlashAni(string aniName)
    {
        // Acts only with the light on. Stop then Play restarts the named clip on each call.
        if (!_flashLight_On)
        {
            return;
        }
        _flashAni.Stop();
        _flashAni.Play(aniName);
    }

    public void SetAllTiltOff()
    {
        
        // Also hides the hold and cabinet views, which SetFlashLight never touches, and ignores
        // forceTiltOffMode and night.
        _viewFlash.SetActive(false);
        _viewFlashLight.SetActive(false);
        _viewFlash_X.SetActive(false);
        _viewHold.SetActive(false);
        SetCabinetTiltActive(false);
    }
    public void SetNight(bool on)
    {
        // At night with the light off, SetFlashLight(false) shows _viewFlash_X if
        // EnvironmentManager._Night is already true; with the light on, nothing is redrawn. By day
        // every tilt view is hidden.
        SetCabinetTiltActive(false);
        SetHoldTilt(false);

        if (on)
        {

            if (!_flashLight_On)
            {
                SetFlashLight(false);
            }

        }
        else
        {
            SetAllTiltOff();
        }
    }

    public void SetHoldTilt(bool on)
    {
        _viewHold.SetActive(on);
    }
}
