/*
 * Reads player input every frame and turns it into movement, crouching, flashlight, evade and
 * interaction calls on CharControl and StatusManager. Update calls KeyUpdate, which picks handlers
 * by the current ESTATE_MODE: crouch handling first, then walk/run/flash/evade, then navigation
 * events and dialogue selection. Collision child objects for stand, walk, run and light are
 * switched on and off to match what the player is doing. Navigation events registered through
 * AddNaviEvent are filtered each frame by level and disabled flag. SetActiveNaviEvent shows or
 * hides each EventNavigator from quest and item conditions, and needs InitNaviEvent to have filled
 * eventNavi first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Google2u;

public class MoveChar : MonoBehaviour
{
	/// <summary>
	/// MOVE, INTERACTION and SILENT let KeyUpdate run the movement handlers; the other modes cancel
	/// running instead. Navi events run only in MOVE, DIALOGUE and HIDE, and the up/down keys move
	/// the dialogue selection only in DIALOGUE.
	/// </summary>
	public enum ESTATE_MODE
	{
		MOVE,
		DIALOGUE,
		HIDE,
		INTERACTION,
		SHOW_SYSTEM_TEXT,
		SILENT,
	}

	/// <summary>
	/// SetStateMode also updates the idle animation, but HiddenOn and SilentOn write this field
	/// directly and skip that update.
	/// </summary>
	private ESTATE_MODE eStateMode = ESTATE_MODE.MOVE;

	/// <summary>
	/// Values index the collision child objects; MAX is only the loop bound in InitForCreate and
	/// has no case in SetCollision, so passing it does nothing.
	/// </summary>
	public enum E_CollisionState
	{
		STAND = 0,
		WALK = 1,
		RUN = 2,
		LIGHT = 3,
		MAX = 4,
	};

	[SerializeField]
	private GameObject goCollisionGroup = null;

	[SerializeField]
	private GameObject goStandCollision = null;
	[SerializeField]
	private GameObject goWalkCollision = null;
	[SerializeField]
	private GameObject goRunCollision = null;
	[SerializeField]
	private GameObject goLightCollision = null;
	[SerializeField]
	private GameObject goVisionIcon = null;

	/// <summary>
	/// Direction values passed to CharControl.MoveWalk.
	/// </summary>
	private const int _leftDirection = -1;

	private const int _rightDirection = 1;

	/// <summary>
	/// Input cooldown: once set to 1 it rises every KeyUpdate and wraps to 0 after passing 4
	/// (1→2→3→4→5→0), so a flashlight toggle or navi action blocks new ones for four frames.
	/// </summary>
	private int keyActionCount = 0;

	//이벤트 중 움직임을 제한 키가 필요할시 이 변수를 활성화 시키자.
	private bool moveEvent = false;

	/// <summary>
	/// When true, KeyUpdate returns before reading any keys, and moveEventOff keeps movePosition
	/// instead of clearing it.
	/// </summary>
	private bool DontDownKeyForEvent = false;

	private CharControl charControl = null;

	//현재 네비게이터에 걸려있는 함수 리스트 제일 우선도 높음 한 개만 실행.
	private List<NaviEvent> naviEventList = new List<NaviEvent>();

	/// <summary>
	/// Disabled events are gathered here during enumeration and removed afterwards, because
	/// removing from naviEventList inside its foreach would throw.
	/// </summary>
	private List<NaviEvent> waitRemoveEventList = new List<NaviEvent>();

	//함수 포인터 변수
	public delegate void NavigatorFunc();

	private NavigatorFunc navigatorFunc = null;

	//킷값을 체크할때 키다운인지 아닌지 판별.
	//킷이 눌릴때만 실행되는 함수를 생각하면 될듯.
	public class NaviEvent
	{
		/// <summary>
		/// NaviEventProcess finds the highest level among enabled events; events below it get
		/// ActiveOutFunc, and events at it get ActiveEnterFunc and may run func.
		/// </summary>
		public int level;
		public KeyCode key;
		public bool noneKeyEnter = false;
		/// <summary>
		/// Runs when this event is at the top level and CheckEventInputOn returns true; a null func
		/// is skipped.
		/// </summary>
		public NavigatorFunc func;
		//HOLD_MOVE 용
		public NavigatorFunc ActiveEnterFunc;
		public NavigatorFunc ActiveOutFunc;
		/// <summary>
		/// ForceHideModeOff looks for HIDE_MOVE_CABINET here to find the function that leaves a
		/// cabinet.
		/// </summary>
		public EventNavigator.eEventNaviType eventNaviType;
		// 최초 한번만 나타나는 이벤트용
		public bool FirstShowEvent;
		// 트리거로 off할 때
		public bool naviIsDiable = false;
		// Navigator
		public EventNavigator eventNavigator;
	}

	/// <summary>
	/// Target used by MoveNextPlace; Vector3.zero means no target is set.
	/// </summary>
	private Vector3 movePosition = Vector3.zero;

	public string currentPlace = string.Empty;

	/// <summary>
	/// MoveNextPlace copies this into currentPlace and then empties it.
	/// </summary>
	private string nextMovePlace = string.Empty;

	private bool isRun = false;
	private bool isFlashOn = false;

	// HP, STATUS가 포함된 클래스 변수
	private CharStatus charStatus = null;

    /// <summary>
    /// Looks up the object tagged "Player"; returns null when there is none, and GetComponent
    /// yields null if it has no MoveChar.
    /// </summary>
    public static MoveChar FindPlayer()
    {
        var player = GameObject.FindWithTag("Player");
        if (player == null)
        {
            return null;
        }
        return player.GetComponent<MoveChar>();
    }

	// AudioListener를 Player붙어있는 AudioListener로 연결시켜준다.
	// (배경음, 몬스터사운드같은 3D 음향 재생)
	private AudioListener audioListener = null;

	/// <summary>
	/// The listener is searched for in children only while the cache is empty; if none exists the
	/// call does nothing.
	/// </summary>
	public void SetAudioListenerEnable(bool isEnable)
	{
		if(audioListener == null)
		{
			audioListener = gameObject.GetComponentInChildren<AudioListener>();
		}

		if(audioListener == null)
			return;

		audioListener.enabled = isEnable;
	}

	public void SetCollisionGroupActive(bool isActive)
	{
		if(goCollisionGroup == null)
		{
			return;
		}

		goCollisionGroup.SetActive(isActive);
	}

	/// <summary>
	/// A MOVE request becomes HIDE while the Hidden debuff is on, e.g. MOVE with Hidden set gives
	/// HIDE; other modes pass through unchanged.
	/// </summary>
	public void SetStateModeAndHideCheck(ESTATE_MODE eStateMode_)
	{
		if(eStateMode_ == ESTATE_MODE.MOVE)
		{
			if(charStatus != null && IsHide())
			{
				eStateMode_ = ESTATE_MODE.HIDE;
			}
		}

		SetStateMode(eStateMode_);
	}

	/// <summary>
	/// A MOVE request becomes SILENT while the Crouching debuff is on; other modes pass through
	/// unchanged.
	/// </summary>
	public void SetStateModeAndSilentCheck(ESTATE_MODE eStateMode_)
	{
		if(eStateMode_ == ESTATE_MODE.MOVE)
		{
			if(charStatus != null && IsSilent())
			{
				eStateMode_ = ESTATE_MODE.SILENT;
			}
		}

		SetStateMode(eStateMode_);
	}

	/// <summary>
	/// charControl must already be found by InitForCreate; the random idle animation flag is true
	/// only for DIALOGUE.
	/// </summary>
	public void SetStateMode(ESTATE_MODE eStateMode_)
	{
        eStateMode = eStateMode_;

		charControl.SetRandomIdleAni(eStateMode == ESTATE_MODE.DIALOGUE);
	}

	public ESTATE_MODE GetState()
	{
		return eStateMode;
	}

	public void SetVisionIconActive(bool isActive)
	{
		if(goVisionIcon == null)
		{
			return;
		}

		goVisionIcon.SetActive(isActive);
	}

	/// <summary>
	/// Unassigned collision fields and values without a case, such as MAX, leave everything
	/// unchanged.
	/// </summary>
	private void SetCollision(E_CollisionState eCollisionState, bool isActive)
	{
		GameObject goCollision = null;

		switch(eCollisionState)
		{
			case E_CollisionState.STAND:
				goCollision = goStandCollision;
				break;
			case E_CollisionState.WALK:
				goCollision = goWalkCollision;
				break;
			case E_CollisionState.RUN:
				goCollision = goRunCollision;
				break;
			case E_CollisionState.LIGHT:
				goCollision = goLightCollision;
				break;
		}

		if(goCollision != null)
		{
			goCollision.SetActive(isActive);
		}
	}

	/// <summary>
	/// Returns false and keeps the old target when a move event is already active.
	/// </summary>
	public bool moveEventOn(Vector3 moveTargetPosition)
    {
	    if (moveEvent)
        {
            return false;
        }
        moveEvent = true;
        movePosition = moveTargetPosition;
		Debug.Log("MoveEventOn");
		return true;
    }

	public bool IsRun()
	{
		return isRun;
	}

	public bool IsFlashOn()
	{
		return isFlashOn;
	}

	/// <summary>
	/// Returns false when no move event is active. With the input lock on it still ends the event
	/// but keeps movePosition and returns false.
	/// </summary>
	public bool moveEventOff()
    {
	    if (!moveEvent)
        {
            return false;    
        }

        moveEvent = false;

		if(DontDownKeyForEvent == true)
		{
			return false;
		}

        movePosition = Vector3.zero;
	    Debug.Log("MoveEventOff");
		return true;
    }

    public void setNextMovePlace(string placeName)
    {
	    Debug.Log("NextMovePlaceName = " + placeName);
	    nextMovePlace = placeName;
    }

	/// <summary>
	/// Applies EnvironmentManager._Night to the character; does nothing before charControl is
	/// found.
	/// </summary>
	public void InitEnviroment()
	{
		if(charControl != null)
		{
			charControl.SetNight(EnvironmentManager._Night);
		}
	}

	/// <summary>
	/// Empties the navi event list and caches CharStatus once; until this runs, IsHide, IsSilent
	/// and GetUnbeatableMode return false.
	/// </summary>
	public void Init()
    {
	    ClearEvent();

		if(charStatus == null)
		{
			charStatus = gameObject.GetComponent<CharStatus>();
		}
	}

	/// <summary>
	/// charControl doubles as the initialised flag: if InitForCreate already ran and found
	/// CharControl, Start skips Init and InitEnviroment as well.
	/// </summary>
	void Start()
	{
		if(charControl == null)
		{
			InitForCreate();
			Init();
			InitEnviroment();
		}
	}


    /// <summary>
    /// Forwards to CharStatus, which is only cached once Init has run.
    /// </summary>
    public void OnReduceStairStamina()
    {
        charStatus.OnReduceStairStamina();
    }

    /// <summary>
    /// Starts Test1Coroutine, stops it after five seconds, so about ten half-second error logs are
    /// written in between.
    /// </summary>
    IEnumerator TestCoroutine()
    {
        IEnumerator test1Coroutine = Test1Coroutine();
        StartCoroutine(test1Coroutine);

        Debug.LogWarning("StartTEst");
        yield return new WaitForSeconds(5);
        

        StopCoroutine(test1Coroutine);
        Debug.LogWarning("TEstEnd");
    }

    IEnumerator Test1Coroutine()
    {
        while(true)
        {
            yield return new WaitForSeconds(0.5f);
            Debug.LogError("TEst!!!!");
        }
        
    }


	public void SetCameraBlackActive(bool isActive)
	{
		Camera2DFollow.Instance.SetActiveBlackWindow(isActive);
	}

	/// <summary>
	/// Resets to a standing state: running and flashlight flags off, every collision object off,
	/// then only STAND on.
	/// </summary>
	public void InitForCreate()
	{
        SetCameraBlackActive(false);
        isRun = false;
		isFlashOn = false;
        SetVisionIconActive(false);

		// Index 0 to 3 covers STAND, WALK, RUN and LIGHT.
		for(int i = 0; i < (int)E_CollisionState.MAX; ++i)
		{
			SetCollision((E_CollisionState)i, false);
		}

		SetCollision(E_CollisionState.STAND, true);

		if(charControl == null)
		{
			charControl = transform.GetComponent<CharControl>();
		}

		if(null != charControl)
		{
			charControl.Init();

			charControl.GetMapCheckManager().SetActive(true);
		}
		else
		{
			Utility.LogError("Not Found CharControl");
		}
	}


	/// <summary>
	/// Runs the frame's input. A handler returning true ends the frame before charControl.StopMove
	/// at the end, which is how a move keeps going.
	/// </summary>
	private void KeyUpdate()
    {

	    // Advances the cooldown described at keyActionCount; zero means idle and is not advanced.
	    if (keyActionCount > 0)
        {
	        keyActionCount++;
	        if (keyActionCount > 4)
            {
                keyActionCount = 0;
            }
        }

		// The hold delay keeps counting down even while input is locked.
		charControl.ReduceHoldDelay();

	    // With the input lock on, the frame also skips the StopMove call at the end.
	    if (DontDownKeyForEvent)
        {
            return;
        }
		if(eStateMode == ESTATE_MODE.MOVE || 
		   eStateMode == ESTATE_MODE.INTERACTION ||
		   eStateMode == ESTATE_MODE.SILENT)
		{

			// Moving 상태가 아닐때만 실행하면 된다.
			if(HoldModeKeyUpdate())
			{
				return;
			}

			// 쭈그리지 않을 때만 판정한다.
			if(MoveModeKeyUpdate())
			{
				return;
			}
		}

		else
		{
			if(IsRun() == true)
			{
				SetMoveRun(false);
				StatusManager.Instance.SetPlayerStaminaCure();
			}
		}

		// Navi events and dialogue selection wait for the cooldown to reach zero.
		if(keyActionCount == 0)
		{
		    if ((eStateMode != ESTATE_MODE.INTERACTION) && 
				(eStateMode != ESTATE_MODE.SHOW_SYSTEM_TEXT) &&
				(eStateMode != ESTATE_MODE.SILENT) &&
				(UiManager.Instance.isPopupUiON() == false))
		    {
                NaviEventProcess();
            }

			// Up is checked first, so if both keys report pressed only the selection moves up.
			if(eStateMode == ESTATE_MODE.DIALOGUE)
			{
				if(SettingManager.PlayerInstance().OnUpKeyMenu(false) == true)
				{
					DialogueManager.Instance.DiaLogueSelectUp ();
				}
				else if(SettingManager.PlayerInstance().OnDownKeyMenu(false ) == true )
				{
					DialogueManager.Instance.DiaLogueSelectDown ();
				}
			}
        }


        // Reached whenever no handler claimed the frame, so the character stops unless a key
        // handler keeps returning true.
        charControl.StopMove();

	}

    public void StopMove()
    {
		if(charControl != null)
		{
			charControl.StopMove();
		}
	}

	/// <summary>
	/// Returns true only while the crouch key is held and crouching is allowed. Flashlight on,
	/// flashlight toggling or lacking the hold ability return false so movement handling runs
	/// instead.
	/// </summary>
	private bool HoldModeKeyUpdate()
	{
		if(charControl.isFlashLightOn() == true)
		{
			return false;
		}

		if(charControl.CheckFlashOnOffState() == true)
		{
			return false;
		}

		if(charControl.CheckHoldGet() == false)
		{
			return false;
		}


		bool isRunAction = false;
		// 쭈그리은 일단,
		// 쭈그리은 실제 명령 아래서 조건 검사
		if(SettingManager.PlayerInstance().OnHoldKey(false) == true)
		{

			//쭈그리고 엎드릴때 달리기, 회피 불가상태면 소음이 생길 수 있기 때문에 자동 풀림처리
			if(StatusManager.Instance.IsPlayerRunPossible () == false ||
			   StatusManager.Instance.IsPlayerEvadePossible() == false )    
			{
				if(charControl.CheckHoldState() == true)
				{
					charControl.StopMove();
					StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Crouching);
					charControl.SetHoldTilt(false);
					charControl.OffFlashLight();
					
				}
				return false;
			}

            // Holding the crouch key calls SetPlayerRun on every such frame, the same call used
            // while running.
            charControl.OnHold();
			StatusManager.Instance.SetPlayerRun();

			isRunAction = true == isRunAction?false:true;
			// Debuff and tilt are applied only on the transition into crouching, and not in SILENT
			// mode.
			if(eStateMode != ESTATE_MODE.SILENT && 
			   charControl.CheckHoldState() == false)
			{
				StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Crouching);
				charControl.SetAllTiltOff();
				charControl.SetHoldTilt(true);
			}
			return true;
		}
		else
		{
			// 쭈그리고 계신데 때줄때 단 쳐리해준다.
			if(charControl.CheckHoldState() == true)
			{
				// 굳이 쭈그리고 있었는데 HoldModeKeyUpdate(); 안에서 쳐리 되버리면 중복됨으로
				// 쭈그려서 들어오게 되면 isRunAction 을 false를 준상태에서 들어오니 쳐리 한번만 시키자!!
				if(isRunAction == false)
				{
					// isRunAction is a fresh local that is still false on this path, so this
					// cleanup runs whenever the key is up and the player is crouching.
					StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Crouching);
					charControl.SetHoldTilt(false);
					charControl.OffFlashLight();
					charControl.ResetBehavior(CharControl.eBehavior.IDLE);
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Returns true when a flashlight toggle, an active evade, a move key or an evade attempt
	/// claims the frame.
	/// </summary>
	private bool MoveModeKeyUpdate()
	{
		if(charControl.CheckFlashOnOffState() == true)
		{
			return false;
		}

		// An evade in progress claims the frame, so move keys are ignored and StopMove is skipped
		// until it ends.
		if(charControl.CheckEvadeState() == true)
		{
			// 움직임 조작키가 들어와도 상관없는 처리
			return true;
		}

		if(charControl.CheckHoldState() == true)
		{
			return false;
		}

		// 라이트가 획득 됬고, 무빙중이 아닐때 라이트 작용이 들어오면 라이트 온오프 시켜준다.
		if(	charControl.CheckFlashGet() == true &&
			charControl.isEvadingVar == false &&
			charControl.isHoldingVar == false &&
			charControl.CheckMoveState() == false &&
			SettingManager.PlayerInstance().OnFlashKey(true) == true)
		{
			if(keyActionCount == 0 )
			{
				Debug.LogWarning ("Light Pressed");
				keyActionCount++;
				isFlashOn = charControl.OnOffFlashLight();

				SetCollision(E_CollisionState.LIGHT, isFlashOn);

                return true;
			}
		}

		// 달리기 관련
		bool isMoveRun = false;
		bool isMove = false;
		// 달리기 조건 
		if(SettingManager.PlayerInstance().OnRunKey(false) == false)
		{
			charControl.RunMode(false);
		}
		else if(SettingManager.PlayerInstance().OnRunKey(false) == true)
		{
			// 달리기 조건은 실제 명령 아래서 다시 검사한다. ( 달릴수 없는 상태 CASE )
			if(StatusManager.Instance.IsPlayerRunPossible () == true &&
			   StatusManager.Instance.IsPlayerEvadePossible() == true )    
			{
				charControl.RunMode(true);
				isMoveRun = true;
			}
			else
			{
				charControl.RunMode(false);
			}
		}

		// Reset each call; set by a move key or an evade attempt.
		m_MoveKeyDownCheck = false;

		// Right is checked first, so right wins when both keys are held.
		if(SettingManager.PlayerInstance().OnRightKey(false) == true)
		{

			charControl.MoveWalk (_rightDirection);
			m_MoveKeyDownCheck = true;
			isMove = true;
		}
		else if(SettingManager.PlayerInstance().OnLeftKey(false) == true)
		{
			// 1은 WALK상태 -1은 왼쪽/
			charControl.MoveWalk (_leftDirection);
			m_MoveKeyDownCheck = true;
			isMove = true;
		}

		// 콜라이더 크기 변경
		if(isMove == true  && isMoveRun == false)
		{
			SetCollision(E_CollisionState.WALK, true);
		}
		else if(isMove == false)
		{
			SetCollision(E_CollisionState.WALK, false);
		}

		// RUN collision and isRun turn on only when moving with run allowed; every other case
		// turns them off.
		if(isMove == true && isMoveRun != false)
		{
			StatusManager.Instance.SetPlayerRun();
			SetMoveRun(true);
		}
		// 달리기 실패시에 소음이 사라짐.
		else
		{
			SetMoveRun(false);
		}


		// 회피 조건
		if(SettingManager.PlayerInstance().OnEvadeKey(true) == true)
		{
			// Evade needs either run or evade to be possible, unlike running, which needs both.
			// Stamina is spent only when OnEvade returns true, but the frame is claimed as soon as
			// the evade ability is owned.
			if(StatusManager.Instance.IsPlayerRunPossible () == true ||
			   StatusManager.Instance.IsPlayerEvadePossible() == true )    
			{
				if(charControl.CheckEvadeGet() == true)
				{
					m_MoveKeyDownCheck = true;
					if(charControl.OnEvade() == true)
					{
						charStatus.OnReduceEvadeStamina();
					}
				}
			}
		}

		// Stamina recovers on every frame that is not actually a run.
		if(isMoveRun == false || isMove == false)
		{
		
			StatusManager.Instance.SetPlayerStaminaCure();
		}

		// A claimed frame cuts short any one-shot animation.
		if(m_MoveKeyDownCheck == true)
		{
			if(charControl.CheckOnceAniPlaying() == true)
			{
				charControl.OnceAniEnd();
			}
			return true;
		}

		return false;
	}

	private void SetMoveRun(bool isRunOn)
	{
		isRun = isRunOn;
		SetCollision(E_CollisionState.RUN, isRunOn);
	}

	void Update()
	{
		KeyUpdate();
	}

	/// <summary>
	/// On the first enable Init has not cached CharStatus yet, so only later re-enables clear
	/// unbeatable mode.
	/// </summary>
	void OnEnable()
	{
		if(charStatus == null)
		{
			return;
		}

		charStatus.SetUnbeatableMode(false);
	}

	/// <summary>
	/// True while evading or while CharStatus is unbeatable; false before Init or InitForCreate
	/// have run.
	/// </summary>
	public bool GetUnbeatableMode()
	{
		if(charStatus == null || charControl == null)
		{
			return false;
		}

		return charStatus.GetUnbeatableMode() || charControl.CheckEvadeState();
	}

	/// <summary>
	/// While hidden, runs the func of every HIDE_MOVE_CABINET event in the list; while the
	/// Crouching debuff is on and the character is holding, stands the player up.
	/// </summary>
	public void ForceHideModeOff()
	{
		if (IsHide() == true)
		{
            foreach(NaviEvent e in naviEventList)
            {
                if(e == null)
                {
                    continue;
                }

                if (e.eventNaviType == EventNavigator.eEventNaviType.HIDE_MOVE_CABINET &&
					    e.func != null)
				{
					e.func();
				}
            }
        }

		if (IsSilent() == true)
		{
			if (charControl.CheckHoldState() == true)
			{
				charControl.StopMove();
				StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Crouching);
				charControl.SetHoldTilt(false);
				charControl.OffFlashLight();
			}
		}
	}

	#region 숨어있기

	/// <summary>
	/// Sets the mode directly, so the idle animation flag is not updated; the Hidden debuff is
	/// handled separately by HideModeOnOff.
	/// </summary>
	public void HiddenOn(bool value)
	{
		if (value == true)
		{
			if (charControl != null)
			{
				charControl.SetAllTiltOff();
				charControl.SetCabinetTiltActive(true);
				charControl.ActiveBody(false);
			}

			eStateMode = ESTATE_MODE.HIDE;
		}
		else
		{
			eStateMode = ESTATE_MODE.MOVE;
			if (charControl != null) charControl.ActiveBody(true);
			if (charControl != null) charControl.SetCabinetTiltActive(false);
			if (charControl != null) charControl.OffFlashLight();
			
		}
	}

    /// <summary>
    /// Toggles the Hidden debuff from the current mode and returns whether the mode is HIDE at call
    /// time: in MOVE it adds the debuff and returns false. The mode itself is only changed by
    /// HiddenOn or SetStateMode.
    /// </summary>
    public bool HideModeOnOff()
	{
		
		if (eStateMode != ESTATE_MODE.HIDE)
		{
			StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Hidden);

		}
		else if (eStateMode == ESTATE_MODE.HIDE)
		{
			StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Hidden);

		}
		return eStateMode == ESTATE_MODE.HIDE;
	}

	/// <summary>
	/// Reads the Hidden debuff, not eStateMode, so it can differ from the mode.
	/// </summary>
	public bool IsHide()
	{
		if (charStatus == null)
		{
			return false;
		}

		return charStatus.GetDebuffState().GetDebuff(Debuff.E_Debuff.Hidden);
	}
	#endregion

	#region 소음무시 하기

	public void SilentOn(bool value)
	{
		if (value == true)
		{
			eStateMode = ESTATE_MODE.SILENT;
		}
		else
		{
			eStateMode = ESTATE_MODE.MOVE;
		}
	}

	/// <summary>
	/// Same pattern as HideModeOnOff, with the Crouching debuff that crouch-key handling also uses.
	/// </summary>
	public bool SilentModeOnOff()
	{
		if (eStateMode != ESTATE_MODE.SILENT)
		{
			StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Crouching);
		}
		else if (eStateMode == ESTATE_MODE.SILENT)
		{
			StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Crouching);
		}
		return eStateMode == ESTATE_MODE.SILENT;
	}

	/// <summary>
	/// The Crouching debuff is also set by the crouch key, so this is true while crouching in MOVE
	/// as well.
	/// </summary>
	public bool IsSilent()
	{
		if (charStatus == null)
		{
			return false;
		}

		return charStatus.GetDebuffState().GetDebuff(Debuff.E_Debuff.Crouching);
	}
	#endregion

	#region Navi Event
	/// <summary>
	/// 네비게이션 이벤트 추가
	/// </summary>
	public void AddNaviEvent(NaviEvent naviEvent)
	{
		// Duplicates are detected by reference and ignored.
		if (naviEventList.Contains(naviEvent) == true)
		{
			return;
		}

		naviEventList.Add(naviEvent);

		Debug.Log("Add Event : " + naviEvent +" remain func Count : " + naviEventList.Count);
	}

	private void RemoveEvent(NaviEvent naviEvent)
	{
		Debug.Log("Delete Event : " + naviEvent + " before remain func Count : " + naviEventList.Count);
		if (naviEventList.Contains(naviEvent))
		{
			naviEventList.Remove(naviEvent);
			// Only the local parameter is cleared, so the second log shows an empty name when the
			// event was removed.
			naviEvent = null;
		}

		Debug.Log("Delete Event : " + naviEvent + " after remain func Count : " + naviEventList.Count);
	}

	/// <summary>
	/// 네비게이션 이벤트가 이미 추가되어 있는지 체크
	/// </summary>
	public bool ContainsEvent(NaviEvent naviEvent)
	{
		if (naviEventList.Contains(naviEvent) == true)
		{
			return true;
		}

		return false;
	}


	private void ClearEvent()
	{
		naviEventList.Clear();
		Debug.Log("Event Clear");
	}

	/// <summary>
	/// Two passes: the first finds the top level among enabled events and removes disabled ones;
	/// the second runs them. Example: levels 1, 2, 2 give top level 2, so the level-1 event gets
	/// ActiveOutFunc and both level-2 events get ActiveEnterFunc and may each fire on one key
	/// press. Since overlapLevel starts at 0, events that all have negative levels only receive
	/// ActiveOutFunc.
	/// </summary>
	private void NaviEventProcess()
	{
		bool actionOn = false;

		if (naviEventList == null) return;
		if (naviEventList.Count == 0) return;

		int overlapLevel = 0;

		foreach (NaviEvent naviEvent in naviEventList)
		{
			if (naviEvent == null) continue;
			if (naviEvent.naviIsDiable == true) waitRemoveEventList.Add (naviEvent);
			else if (overlapLevel < naviEvent.level) overlapLevel = naviEvent.level;

		}

		// remove Navi event list move
		if (waitRemoveEventList.Count > 0)
		{
			for (int i = 0; i < waitRemoveEventList.Count; i++)
			{
				RemoveEvent (waitRemoveEventList [i]);
			}
			waitRemoveEventList.Clear ();
		}

		// active on off
		foreach (NaviEvent naviEvent in naviEventList)
		{
			if (naviEvent == null) continue;
			if (overlapLevel > naviEvent.level)
			{
				naviEvent.ActiveOutFunc ();
			}
			else
			{
				if (naviEvent.naviIsDiable == true) continue;
				// Input is sampled before ActiveEnterFunc runs.
				bool isInputOn = CheckEventInputOn (naviEvent);
				naviEvent.ActiveEnterFunc ();

				if (isInputOn == true)
				{
					if (naviEvent.func != null)
					{
						//몬스터의 경우 이벤트 추가
						PushNaviEventForMonster (naviEvent.eventNavigator);
						
						naviEvent.func();
						actionOn = true;
					}
				}
			}
		}

		// Any number of fired events starts the cooldown only once.
		if(actionOn == true)
		{
			keyActionCount++;
		}
	}

	private void PushNaviEventForMonster(EventNavigator eventNavigator)
	{
		// Only the first MonControl found is notified.
		MonControl monControl = FindObjectOfType<MonControl>();
		if(monControl != null)
		{
			monControl.PushPlayerUseNaviEvent(eventNavigator, this.gameObject);
		}
	}

    public void InitNaviEvent()
    {
	    // Takes a snapshot of existing navigators; ones created later are not seen until this is
	    // called again.
	    eventNavi = FindObjectsOfType<EventNavigator>();
        if (eventNavi != null)
        {
	        Utility.Log("Load EventNavi Count :" + eventNavi.Length);
        }
    }

	/// <summary>
	/// False during the hold delay. Because of short-circuit evaluation, SkipAutoType is called
	/// only when the interaction key is pressed.
	/// </summary>
	private bool CheckEventInputOn(NaviEvent naviEvent)
	{

		// 건들면 안되는 조건 데베 관련 네비 ( CheckFlashOn 의 있어서   CheckHoldDelay 가 이상해져서 제대로 처리가 안됨 )
		if (charControl.IsHoldDelay() == true)
		{
			return false;
		}

		// 건드릴 수 있는 조건
		 if((SettingManager.PlayerInstance().OnInteractionKey(true) == true && DialogueManager.Instance.SkipAutoType()))
		
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	#endregion
	/// <summary>
	/// For each navigator with an id, the result starts at default_Active; every matching quest
	/// rule and then every matching item rule overwrites it, so the last match wins. Each value and
	/// result list needs at least as many entries as its id list.
	/// </summary>
	private void SetActiveNaviEvent()
    {
	    if (eventNavi == null)
        {
            return;
        }

		bool result;

        string activeEventId;
        //item, quest

        string[] questIds;
        string[] questValues;
        string[] questResults;

        string[] itemIds;
        string[] itemValues;
        string[] itemResults;

		Google2u.ActiveEventRow activeEventRow = null;
		Google2u.ActiveEvent activeEvent = DBRoader.Instance.GetActiveEventDB();

		QuestManager questManager = QuestManager.Instance;
		ItemManager itemManager = ItemManager.Instance;
		//Manager 체크 한번만.
		if (questManager == null || itemManager == null)
		{
			Utility.LogError("Manager Not Found");
			return;
		}
		// Without a quest list or items no navigator is shown or hidden.
		if (questManager.questList == null || itemManager.IsNullItem() == true)
		{
			return;
		}

		bool conditionOne = false;
		bool conditionTwo = false;
		for (int i = 0; i < eventNavi.Length; ++i)
		{
			activeEventId = eventNavi[i].activeEventId;

			if(string.IsNullOrEmpty(activeEventId) == true)
			{
				continue;
			}

			activeEventRow = activeEvent.GetRow(activeEventId);

			if (activeEventRow == null)
            {
                Utility.LogError("Not Found ActiveEventId : " + activeEventId);
                continue;
            }
                
            // Only the exact string "1" counts as true.
            result = activeEventRow.default_Active.Equals("1");

            if (string.IsNullOrEmpty(activeEventRow.QuestId) == false)
            {
                // Quest check
                questIds = activeEventRow.QuestId.Split(',');
                questValues = activeEventRow.QuestValue.Split(',');
                questResults = activeEventRow.QuestResult.Split(',');

                for (int j = 0; j < questIds.Length; ++j)
                {
                    bool questClear = questManager.IsClearQuest(questIds[j]);
                    conditionOne = questValues[j].Equals("1");
                    conditionTwo = questResults[j].Equals("1");

                    // Example: QuestId "A,B", QuestValue "1,0", QuestResult "1,0", with A cleared
                    // and B not: A matches and sets true, then B matches and sets false, so the
                    // navigator is hidden.
                    if (questClear == conditionOne)
                    {
                        result = conditionTwo;
                    }
                }
            }

            if(string.IsNullOrEmpty(activeEventRow.ItemId) == false)
            {
                // Item Check
                itemIds = activeEventRow.ItemId.Split(',');
                itemValues = activeEventRow.ItemValue.Split(',');
                itemResults = activeEventRow.ItemResult.Split(',');

                for (int j = 0; j < itemIds.Length; ++j)
                {
				    int itemCount = itemManager.GetItemCount(itemIds[j]);
                    conditionOne = itemValues[j].Equals("1");
                    conditionTwo = itemResults[j].Equals("1");

                    // An item counts as owned when its count is above zero.
                    if ((itemCount > 0) == conditionOne)
                    {
                        result = conditionTwo;
                    }
                }
            }

            if (result)
            {
	            //isActive
	            eventNavi[i].Show();
            }
            else
            {
	            eventNavi[i].Hide();
            }
		}
	}

	// navi event active onoff
	public void UpdateActiveNaviEvent(bool isEndFadeOut = false)
	{
		if(isEndFadeOut == false)
		{
            SetActiveNaviEvent();
            return;
        }
		
		StartCoroutine(OnFadeInOutCoroutine());
    }

    /// <summary>
    /// Fades in 50 steps of 0.02 alpha, waits 0.7 s, refreshes navigators, fades back the same way
    /// and waits again. Each 0.01 s wait lasts at least a frame, so at 60 fps each fade takes about
    /// 0.83 s.
    /// </summary>
    IEnumerator OnFadeInOutCoroutine()
    {
		float duration = 0.7f;
		float addAlphaValue = 0.02f;
		float loopCount = 50.0f;
		Material fadeMa = Camera2DFollow.Instance.GetBlackWindowMaterial();
		fadeMa.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		Camera2DFollow.Instance.SetActiveBlackWindow(true);

        for (int i = 0; i < loopCount; ++i)
        {
			yield return new WaitForSeconds(0.01f);
			if (fadeMa.color.a < 1.0f)
			{
				fadeMa.color = new Color(0.0f, 0.0f, 0.0f, fadeMa.color.a + addAlphaValue);
				
			}
		}

		yield return new WaitForSeconds(duration);
		SetActiveNaviEvent();

        for (int i = 0; i < loopCount; ++i)
        {
			yield return new WaitForSeconds(0.01f);
			if (fadeMa.color.a > 0.0f)
			{
				fadeMa.color = new Color(0.0f, 0.0f, 0.0f, fadeMa.color.a - addAlphaValue);
			}
		}

		yield return new WaitForSeconds(duration);
		Camera2DFollow.Instance.SetActiveBlackWindow(false);
		// Alpha is left at 1 after the window is hidden; CharStateReturn resets it to 0 when it
		// runs.
		fadeMa.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
    }

    /// <summary>
    /// Places the player at movePosition plus the map Y and Z offsets from settings, then ends the
    /// move event; a zero target is logged and ignored.
    /// </summary>
    private void MoveNextPlace()
    {
        if (movePosition.Equals(Vector3.zero))
        {
	        Debug.LogError("MoveError!!!! vectorZero" + movePosition);
	        return;
        }

        transform.position = new Vector3(movePosition.x, movePosition.y + SettingManager.PlayerInstance().basePositionYforMap, movePosition.z + SettingManager.PlayerInstance().basePositionZforMap);
        currentPlace = nextMovePlace;
        nextMovePlace = string.Empty;

        Debug.Log("MoveTo " + currentPlace);
        moveEventOff();
    }

    /// <summary>
    /// Clearing the lock also ends unbeatable mode once CharStatus is cached.
    /// </summary>
    public void SetDontDownKeyForEvent(bool isValue)
    {
        DontDownKeyForEvent = isValue;
        if (isValue == false)
        {
            // Unbeat Mode For Hide
            if (charStatus != null) charStatus.SetUnbeatableMode(false);
        }
    }

    public bool IsDontKeyMode()
    {
        return DontDownKeyForEvent;
    }

    /// <summary>
    /// Uses the first MonControl found and does nothing when none exists.
    /// </summary>
    public void OnCameraShakeForMonster(bool isShake)
    {
	    MonControl monControl = FindObjectOfType<MonControl>();
	    
        if(null == monControl)
        {
            return;
        }
        
	    if (isShake == false)
	    {
		    monControl.CameraStopAllShake();
		    return;
	    }

		monControl.SetChaseCameraShake();
	    
    }

	/// <summary>
	/// After three seconds, restores control if charStateReturnStap is below 4. Lower values redo
	/// more steps: 0 runs all three, 2 only resets the fade alpha. Every run then re-enables
	/// collision, clears the input lock, reactivates map checks and reapplies night.
	/// </summary>
	private IEnumerator CharStateReturn()
	{
		yield return new WaitForSeconds(3.0f);

		if(charStateReturnStap < 4)
		{
			if(charStateReturnStap < 1)
			{
				Debug.LogWarning("Force StateReturn start OK");
				// With step 0 the group is switched off here and back on below.
				SetCollisionGroupActive(false);
			}

			if(charStateReturnStap < 2)
			{
				SetCameraBlackActive(false);
			}

			if(charStateReturnStap < 3)
			{
				Camera2DFollow.Instance.GetBlackWindowMaterial().color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
			}


			SetCollisionGroupActive(true);
			SetDontDownKeyForEvent(false);

			if(charControl != null)
			{
				MapCheckManager mapCheckManager = charControl.GetMapCheckManager();
				if(mapCheckManager != null)
				{
					mapCheckManager.SetActive(true);
					if(mapCheckManager.IsMonsterAccessBan() == true)
					{
						AudioManager.Instance.SetMonsterAppearSoundFadeOut(2.0f);
					}
				}
				else
				{
					Utility.LogError("mapCheckManager Null");
				}
			}
			InitEnviroment();		
		}

	}

	/// <summary>
	/// Filled by InitNaviEvent; while null, SetActiveNaviEvent does nothing.
	/// </summary>
	public EventNavigator[] eventNavi;
	private bool m_MoveKeyDownCheck = false;

	//Return stap for normal transition.
	private int charStateReturnStap = 0;

}
