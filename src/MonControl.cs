/*
 * Runs a monster or NPC as a mode machine that is checked every frame. Each Update first calls
 * AutoSwitchBehavior, which reads the find-range, attack-range and hide flags set through the
 * public setters and switches mode through the On* methods. It then calls SetMoveAndAction, which
 * moves the CharacterController for the current mode and flips the sprite. SetBehavior records the
 * mode and starts its animation and sound, while delayed transitions run as coroutines, many
 * started and stopped by name so later calls can cancel them. Patrol and scout walk MonWayPoint
 * children of a WayPointGroup chosen by the player's map name; chase follows a queue of door
 * navigators and, after a delay, places the monster in the player's map. Init must run before
 * Update because it fetches the components and creates the lists that every mode uses.
 */
using UnityEngine;

using System.Collections;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// These attributes make Unity add both components, so the GetComponent calls for them in Init find
/// an instance.
/// </summary>
[RequireComponent(typeof(GroupAnimator))]
[RequireComponent(typeof(CharacterController))]
public class MonControl : ObjectEventNavi {

	private const float monsterZPozition = -5.0f;
	private const float monsterYPozition = -10.0f;

	/// <summary>
	/// Last normalized direction set by MoveToX or MoveTo. It is kept between frames, so
	/// MoveToX(target, 0) only turns the monster. SetDirection and OnFind read the sign of its x.
	/// </summary>
	private Vector3 m_vDestDir = Vector3.zero;

	//////////////////////////////////////
	// Sound
	//////////////////////////////////////

	public AudioClip audioClipIdle;
	public AudioClip audioClipWalk;
	public AudioClip audioClipRun;
	public AudioClip audioClipAttack;
	public AudioClip audioClipReady;
	public AudioClip audioClipScout;
	public AudioClip audioClipAttackSuccess;

	/// <summary>
	/// Used for mode sounds, some of them looping. If this or the one-shot source is unassigned,
	/// Init builds both from the SoundGroup prefab.
	/// </summary>
	[SerializeField]
	private AudioSource playAudioSource;

	[SerializeField]
	private AudioSource playOneShotAudioSource;

	//////////////////////////////////////
	// 순찰 모드
	//////////////////////////////////////
	public float PatrolSpeed						= 0.0f;						// 추적 속도
	public float PatrolRotationDelay				= 0.0f;						// 순찰 - WayPoint => 회전 딜레이

	/// <summary>
	/// Holds the SetReturnMode enumerator started by reference from OnIdle, so it can only be
	/// stopped through this handle. ReturnPatrol, OnAttack and IdleCheckBehavior stop it before
	/// changing mode.
	/// </summary>
	private IEnumerator m_ReturnModeCoroutine = null;

	/// <summary>
	/// Arrival radius: ChaseMove compares it with the x-only distance to a door, and WayPointMove
	/// compares it with the x/y distance to a waypoint.
	/// </summary>
	const float m_fMoveErrorScope 					= 5.0f;						// 해당 위치에서 몇정도 이내면 도착했다고 판다한 범위
	/// <summary>
	/// Index into m_WayPointList of the waypoint being walked to; SetWayPointGroup resets it to 0.
	/// </summary>
	private int m_nWayPointIdx 						= 0;						// 현재 다음 WayPoint 위치
	/// <summary>
	/// Set by WayPointMove on arrival and consumed on its next walking call, which then advances
	/// m_nWayPointIdx.
	/// </summary>
	private bool m_bIsNextWayPoint					= false;					// 도착 여부 체크
	public float IdleToPatrolDelay 					= 0.0f;						// 대기 상태 -> 순찰 상태로 가는 딜레이 시간
	private bool m_IsWait = false;												// 대기 상태냐?
	/// <summary>
	/// SetReturnMode reads this only after its wait, so a later OnIdle call replaces the mode it
	/// resumes. EnqueueChaseObj also keeps queueing doors while idling with chase as the return
	/// mode.
	/// </summary>
	private EMonsterMode m_ReturnMode				= EMonsterMode.eMonNone;	// 일정시간 대기 후 돌아갈 모드

	//////////////////////////////////////
	// 추적 모드
	//////////////////////////////////////
	private bool m_IsInFindRange					= false;					// 타겟이 범위 안에 들어왔는지 여부
	public float ChaseSpeed							= 0.0f;						// 추적 속도
	public float ChaseDelay         = 0.0f;
	/// <summary>
	/// Lets AttackCheckBehavior schedule OnChaseAfterTime once per loss of attack range; OnChase
	/// clears it.
	/// </summary>
	private bool m_bIsOnChaseStandBy 				= false;					// 현재 추적 준비상태임(추적할껀 있는데 타겟이 없음, 타겟 다른데로 이동)


	//////////////////////////////////////
	// 이동 추적 모드
	//////////////////////////////////////
	private const float m_fMoveMapDelay				= 2.0f;						// 맵 이동 2초 딜레이
	/// <summary>
	/// Walk direction through m_WayPointList for round-trip groups: true means the index is
	/// decreasing.
	/// </summary>
	private bool m_bIsMinusCount					= false;					// 플레이어 이동 무브 (+ -) 체크

	//////////////////////////////////////
	// 공격
	//////////////////////////////////////
	public float AttackDelay						= 0.0f;						// 공격 딜레이
	private bool m_IsInAttackRange					= false;					// 타겟이 범위 안에 들어왔는지 여부

	//////////////////////////////////////
	// 정찰 상태
	//////////////////////////////////////
	public float ScoutRunSpeed					= 0.0f;							// 정찰 달리기 속도
	public float ScoutRotationDelay				= 0.0f;							// 정찰 회전 딜레이
//////////////////////////////////////
	// 몬스터 모드
	//////////////////////////////////////
	private EMonsterMode currentMonsterMode			= EMonsterMode.eMonNone;
	private bool m_bIsPlayerHideMode				= false;					// 하이드모드 진입 못함을 알려준다.
	private GroupAnimator _animator					= null;
	private CharacterController _char_con			= null;
	private MonAttack		_mon_attack				= null;						// 몬스터 공격
	/// <summary>
	/// Absolute local x scale taken in Init; SetDirection sets localScale.x to plus or minus this,
	/// so flipping keeps the size.
	/// </summary>
	float monsterScaleX;

	//////////////////////////////////////
	// 웨이포인트 무브
	//////////////////////////////////////
	private bool m_bCurWayIsReverse 				= false;					// WayPoint 순환 여부
	/// <summary>
	/// Loaded from the group by SetWayPointGroup, replacing any inspector value. Zero or less turns
	/// off the countdown, so the group is patrolled without limit.
	/// </summary>
	public int m_nCurWayMoveTotalCount				= 0;						// 다음 WayPointGroup으로 이동하기전까지의 횟수
	/// <summary>
	/// Decremented on each waypoint advance; once below zero the monster leaves the group. Example:
	/// a total of 3 gives 2, 1, 0, -1, so the switch happens on the fourth advance.
	/// </summary>
	public int m_nCurWayMoveCount					= 0;						// RoundTrip이 아닌경우에만 해당 카운트가 현재 0보다 크면 해당 Move가 자신의 Room이다.
	/// <summary>
	/// Next group from the current MonWayPointGroup. GetPlayerWayPointGroup falls back to it when
	/// no group matches the player's map.
	/// </summary>
	private GameObject m_CurWayPointNextGroup 		= null;						// 현재 다음 이동할수 있는 WayPointGroup을 체크

	private GameObject m_CurWayPointGroup 			= null;						// 현재 찾은 WayPointGroup
	/// <summary>
	/// Holds MonWayPoint components in child order; elements are cast back on read.
	/// </summary>
	private ArrayList m_WayPointList 				= null;						// 현재 순찰중인 그룹의 WayPointList
	private float m_WayPointMoveSpeed 				= 0.0f;						// 이동 속도
	/// <summary>
	/// WayPointMove walks only while this is exactly 0. ScoutRunCheckBehavior turns to scout only
	/// when it is positive.
	/// </summary>
	private float m_fWayPointCurRotationDelay 		= 0.0f;						// 현재 회전 딜레이

	//////////////////////////////////////
	// NPC
	//////////////////////////////////////
	public bool IsNPC         						= false;
	/// <summary>
	/// Group that WayPointMove loads for an NPC whenever the waypoint list is empty.
	/// </summary>
	public GameObject NPCWayPointGroup 				= null;



	/// <summary>
	/// Init resets this to 0 and then copies MonsterType from a parent MonSpawn if there is one.
	/// OnFind uses it to pick the appearance sound.
	/// </summary>
	public int m_nSpawnType							= 0;

	/// <summary>
	/// Waits, then faces the next waypoint without moving, because MoveToX with speed 0 only
	/// updates m_vDestDir. GetNextWayPointIndex can flip m_bIsMinusCount at an end of a round-trip
	/// group even though the index is not stored here.
	/// </summary>
	IEnumerator IdleRotate(float delayTime) {
		yield return new WaitForSeconds(delayTime);
		int nIndex = GetNextWayPointIndex(m_bCurWayIsReverse);
		MonWayPoint nextWayPoint = (MonWayPoint)m_WayPointList[nIndex];
		MoveToX(nextWayPoint.GetPosition(), 0.0f);
		yield break;
	}

	/// <summary>
	/// Started by name from SetReturnMode and ChaseMove. After m_fMoveMapDelay, if the monster is
	/// still outside the player's map and that map does not ban monsters, it takes the oldest
	/// queued door and places the monster at that door's moveTarget. Any missing player, manager,
	/// navigator or target sends the monster back to patrol. If the maps already match, nothing
	/// happens.
	/// </summary>
	IEnumerator ChaseMoveMapToPlayer() {
		yield return new WaitForSeconds(m_fMoveMapDelay);

		if(false == IsSameMapWithPlayer()) {
			GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
			if(null != goPlayer) {
				MapCheckManager playerMapCheckManager = goPlayer.GetComponentInChildren<MapCheckManager>();
				if(null != playerMapCheckManager) {
					// 현재 맵에서 락이 걸린 있냐?
					if(false == playerMapCheckManager.IsMonsterAccessBan()) {
						EventNavigator chaseEventNavi = (EventNavigator)DequeueChaseObj();
						if(null != chaseEventNavi) {
							GameObject goEventNavi = null;

							if(null != chaseEventNavi) {
								goEventNavi = chaseEventNavi.moveTarget;
							}

							if(null != goEventNavi) {
								Vector3 vEventNavi = Vector3.zero;

								vEventNavi.x = goEventNavi.transform.position.x;
								// The SettingManager offsets put the monster at its configured
								// height and depth relative to the door target rather than exactly
								// on it.
								vEventNavi.y = goEventNavi.transform.position.y + SettingManager.EtcObjectInstance().monsterPositionBaseY;
								vEventNavi.z = goEventNavi.transform.position.z + SettingManager.EtcObjectInstance().monsterPositionBaseZ;

								this.gameObject.transform.position = vEventNavi;
							} else {
								// 순찰 모드로 복귀
								ReturnPatrol();
							}
						} else {
							// 순찰 모드로 복귀
							ReturnPatrol();
						}
					} else {
						// 순찰 모드로 복귀
						ReturnPatrol();
					}
				} else {
					// 순찰 모드로 복귀
					ReturnPatrol();
				}
			} else {
				// 순찰 모드로 복귀
				ReturnPatrol();
			}
		}

		yield break;
	}

	/// <summary>
	/// Stops the pending return coroutine first, so it cannot switch mode again after patrol has
	/// started.
	/// </summary>
	private void ReturnPatrol() {
		if(null != m_ReturnModeCoroutine) {
			StopCoroutine(m_ReturnModeCoroutine);
		}

		OnPatrol();
	}

	/// <summary>
	/// Resumes a mode after waitTime. When the stored return mode is chase, it branches on the
	/// player's state: same map and hidden leads to scout on a group that need not be a patrol
	/// group; same map and out of find range leads to patrol; a different map starts the map move
	/// and chase. IsInit chooses the full On* entry methods over SetBehavior, which only sets
	/// animation and sound.
	/// </summary>
	IEnumerator SetReturnMode(EMonsterMode mode, float waitTime, bool IsInit = false)
    {   
		yield return new WaitForSeconds(waitTime);

		if(EMonsterMode.eMonChase == m_ReturnMode) {
			// Stair mode is switched on around the decision; SetIsStairMode also refreshes
			// m_IsInFindRange from MonCollision before the branches read it.
			SetIsStairMode(true);

			// 타겟이 맵이 없으면 맵 이동
			GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
			if(null != goPlayer) {
				MapCheckManager playerMapCheckManager = goPlayer.GetComponentInChildren<MapCheckManager>();
				if(null != playerMapCheckManager) {
					if(playerMapCheckManager.currentMapName == GetCurrentMapName() && m_bIsPlayerHideMode) {
						SetWayPointGroup(GetPlayerWayPointGroup(false));		// 타겟이 존재하는 웨이포인트 그룹을 찾는다.
						SetBehaviorOnInit(EMonsterMode.eMonScout);				// 정찰 모드로 돌아간다.
					} else if(playerMapCheckManager.currentMapName == GetCurrentMapName() && false == m_IsInFindRange) {
						SetWayPointGroup(GetPlayerWayPointGroup(true));		// 타겟이 존재하는 웨이포인트 그룹을 찾는다.
						SetBehaviorOnInit(EMonsterMode.eMonPatrol);				// 타겟이 맵안에 있을 경우 감지 범위 체크
					} else if(playerMapCheckManager.currentMapName != GetCurrentMapName()) {
						StartCoroutine("ChaseMoveMapToPlayer");
						SetBehaviorOnInit(EMonsterMode.eMonChase);
					} else {
						if(true == IsInit) {
							SetBehaviorOnInit(mode);
						} else {
							SetBehavior(mode);
						}
					}
				}
			} else {
				Utility.LogError("Error Not Character");
			}

			SetIsStairMode(false);

		} else {
			if(true == IsInit) {
				SetBehaviorOnInit(mode);
			} else {
				SetBehavior(mode);
			}
		}
		

		// Cleared after every branch so EnqueueChaseObj stops treating this idle as a wait before
		// chase.
		m_ReturnMode = EMonsterMode.eMonNone;
    }

    /// <summary>
    /// The hide and disappear flags were captured when OnScout ran and are not read again after the
    /// wait. Hidden and out of sight plays the exit animation and resumes the scout run 2 seconds
    /// later; any other case runs at once.
    /// </summary>
    IEnumerator OnScoutExit(float waitTime, bool fPlayerHide, bool fDisappear) {
		StopCoroutine("OnScoutExit");
		yield return new WaitForSeconds(waitTime);
		if(fPlayerHide && fDisappear) {	//숨었고 시야에서 사라졌을때
			SetBehavior(EMonsterMode.eMonExit);
			StartCoroutine(OnScoutRunAfterTime(2.0f));
		}
		else {
			OnScoutRun();
		}
    }

    /// <summary>
    /// Plays the exit animation, then idles and returns to patrol after nextWayPointMoveDelay.
    /// WayPointMove uses this when a group's count runs out while the player is hidden.
    /// </summary>
    IEnumerator OnExit(float waitTime,float nextWayPointMoveDelay) {
		StopCoroutine("OnExit");
		SetBehavior(EMonsterMode.eMonExit);
		yield return new WaitForSeconds(waitTime);
		OnIdle(true, true ,EMonsterMode.eMonPatrol, nextWayPointMoveDelay);
    }

    IEnumerator OnScoutRunAfterTime(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		OnScoutRun();
    }

    IEnumerator OnChaseAfterTime(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		OnChase();
    }

    /// <summary>
    /// Forms the repeat-attack loop: SetBehavior(attack) starts this, and this calls
    /// SetBehavior(attack) again after AttackDelay while the player is still in range. One attack
    /// therefore lands every AttackDelay seconds until range is lost, after which
    /// AttackCheckBehavior schedules the chase.
    /// </summary>
    IEnumerator OnAttackAfterTime() {
    	yield return new WaitForSeconds(this.AttackDelay);

		GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
		if(null != goPlayer && true == m_IsInAttackRange) {
				MoveToX(goPlayer.transform.position, 0.0f);
				SetBehavior(EMonsterMode.eMonAttack);
		}
    }

    /// <summary>
    /// Runs 0.1 seconds after each attack animation. It has no effect if the player is missing or
    /// unbeatable. The hit sound, damage and camera shake need MonAttack, while the player's
    /// full-screen and part damage effects run without it.
    /// </summary>
    IEnumerator SetDamage(int damage, float waitTime) {
    	yield return new WaitForSeconds(waitTime);
		GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
		if(null != goPlayer && false == goPlayer.GetComponent<MoveChar>().GetUnbeatableMode()) {
			if(null != _mon_attack) {
	            PlayOneShotSound(audioClipAttackSuccess,false);
				_mon_attack.AttackDamage();

				JCameraShake cameraShake = GetComponent<JCameraShake>();
				if(null != cameraShake) {
					cameraShake.SetShake(JCameraShake.ShakeState.eAttackShake);
				}
			}

			DamagedEffectFullScreen damagedEffectFullScreen = goPlayer.GetComponentInChildren<DamagedEffectFullScreen>();
			if(null != damagedEffectFullScreen) {
				damagedEffectFullScreen.StartDamagedEffect();
			}

			DamagedEffectParts damagedEffectParts = goPlayer.GetComponentInChildren<DamagedEffectParts>();
			if(null != damagedEffectParts) {
				damagedEffectParts.StartDamagedEffect();
			}
		}
    }

    /// <summary>
    /// First step of the alarm chain started by OnAlarm: after AlarmDelay it calls OnAlamMove.
    /// </summary>
    IEnumerator OnAlarmAfterTime(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		OnAlamMove();
    }

    /// <summary>
    /// Last step of the alarm chain: after ACtionAlarmDelay the monster goes idle and then returns
    /// to patrol.
    /// </summary>
    IEnumerator OnActionAfterAlarm(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		OnAlarmAction();
    }

	private void Start() {
		Init();
	}

	/// <summary>
	/// Returns without sound when the source is missing, so a monster without audio still runs.
	/// </summary>
	private void PlaySound(AudioClip audioClip, bool loop = false)
	{
		if(playAudioSource == null)
		{
			return;
		}

		AudioSourceUtil.PlayFx(ref playAudioSource, ref audioClip, loop);
	}
	private void PlayOneShotSound(AudioClip audioClip, bool loop = false)
	{
		if(playOneShotAudioSource == null)
		{
			return;
		}

		AudioSourceUtil.PlayFxOneShot(ref playOneShotAudioSource, ref audioClip, loop);
	}

	// Use this for initialization
	public void Init () {
		if(_animator != null)
		{
			return;
		}

		if(playAudioSource == null || playOneShotAudioSource == null)
		{
			// Loads the SoundGroup prefab from Resources and expects children named PlaySound and
			// PlayOneShotSound.
			GameObject soundInstance = NGUITools.AddChild(this.gameObject, Resources.Load("Prefab/Object/SoundGroup") as GameObject);
			soundInstance.name = "SoundGroup";
			playAudioSource = soundInstance.transform.Find("PlaySound").GetComponent<AudioSource>();
			playOneShotAudioSource = soundInstance.transform.Find("PlayOneShotSound").GetComponent<AudioSource>();
		}

		_animator = GetComponent<GroupAnimator>();
		_char_con = GetComponent<CharacterController>();
		_mon_attack = GetComponent<MonAttack>();
		monsterScaleX = Mathf.Abs(this.transform.localScale.x);

		// The list and the queue must exist before OnPatrol or OnIdle below, because both read the
		// waypoint list.
		m_WayPointList = new ArrayList();
		ChasePosQueue = new Queue();
		nextWayPointMoveDelay = defaultNextWayPointMoveDelay;

		// NPC 경우 순찰 없이 정해면 경로로 이동한면됨
		if(IsNPC) {
			OnIdle();
			OnNPCSpawn();
		}
		else {
			OnPatrol();
		}
		m_nSpawnType = 0;
		MonSpawn monSpawn = this.GetComponentInParent<MonSpawn>();
		if(null != monSpawn) {
			m_nSpawnType = monSpawn.MonsterType;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Transitions are checked before movement, so a mode chosen this frame moves this frame.
		AutoSwitchBehavior();
		SetMoveAndAction();
	}

	// ani
	private void SetBehavior(EMonsterMode mode) {
		currentMonsterMode = mode;
		switch(mode)
		{
			case EMonsterMode.eMonAttack:
				_animator.SetAnimationForce("attack");
				this.PlaySound(audioClipAttack);
                StartCoroutine(SetDamage(-1, 0.1f));
                StopCoroutine("OnAttackAfterTime");
				StartCoroutine("OnAttackAfterTime");
			break;
			case EMonsterMode.eMonChase:
				_animator.SetAnimation("run");
				
				this.PlaySound(audioClipRun, true);
			break;
			case EMonsterMode.eMonFind:
				_animator.SetAnimation("ready");
                this.PlayOneShotSound(audioClipReady);
			break;
			case EMonsterMode.eMonPatrol:
				_animator.SetAnimation("walk");
				this.PlaySound(audioClipWalk, true);
			break;
			case EMonsterMode.eMonScout:
				_animator.SetAnimation("scout");
				this.PlaySound(audioClipScout);
			break;
			case EMonsterMode.eMonExit:
				_animator.SetAnimation("exit");
			break;
			case EMonsterMode.eMonScoutRun:
				_animator.SetAnimation("run");
				this.PlaySound(audioClipRun, true);
			break;
			case EMonsterMode.eMonIdle:
			default:
				_animator.SetAnimation("idle");
                this.PlaySound(audioClipIdle);
			break;
		}
	}

	private void SetMoveAndAction()
	{
		// Attack, Scout, Exit and None have no case here, so the monster does not move in those
		// modes. SetDirection still runs every frame.
		switch(currentMonsterMode)
		{
			case EMonsterMode.eMonChase:
				ChaseMove();
			break;
			case EMonsterMode.eMonFind:
				FindAction();
			break;
			case EMonsterMode.eMonPatrol:
				PatrolMove();
			break;
			case EMonsterMode.eMonIdle:
				IdleMove();
			break;
			case EMonsterMode.eMonAlarm:
				StopMove();
			break;
			case EMonsterMode.eMonScoutRun:
				ScoutRunMove();
			break;
		}

		SetDirection();
	}
	private void SetDirection() {
		// Facing flips through the sign of the x scale. An x of exactly 0 leaves the previous
		// facing, for example after a zero-length move.
		if(m_vDestDir.x < 0) {
			this.transform.localScale = new Vector3(-monsterScaleX ,this.transform.localScale.y ,this.transform.localScale.z);
		}
		else if(m_vDestDir.x > 0){
			this.transform.localScale = new Vector3(monsterScaleX ,this.transform.localScale.y ,this.transform.localScale.z);
		}
		if(EMonsterMode.eMonFind == currentMonsterMode) {
		Utility.LogError("SetDirection : "+m_vDestDir.x);

		}
	}
	/// <summary>
	/// Passes a zero vector to the CharacterController, so m_vDestDir and the facing stay as they
	/// are.
	/// </summary>
	public void StopMove() {
		Vector3 moving = m_vDestDir * 0 * Time.deltaTime;
		_char_con.Move(moving);
	}

	//
	public void OnAttack()
	{ 
		GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
		if(null == goPlayer)
		{
			return;
		}

		// 코루틴 해제
		StopCoroutine("OnAttackAfterTime");
		StopCoroutine("OnChaseAfterTime");
		if(null != m_ReturnModeCoroutine) {
			StopCoroutine(m_ReturnModeCoroutine);
		}

		if(EMonsterMode.eMonAttack == GetCurrentMode()) {
			return;
		}

		MoveToX(	goPlayer.transform.position, 0.0f);
		SetBehavior(EMonsterMode.eMonAttack);
	}

	/// <summary>
	/// Starts the chase shake only while the monster is in chase mode.
	/// </summary>
	public void SetChaseCameraShake() {
		if(EMonsterMode.eMonChase == GetCurrentMode()) {
			CameraStartShake(JCameraShake.ShakeState.eChaseShake);
		}
	}

	public void OnChase()
	{
		// Clearing the standby flag lets AttackCheckBehavior schedule a new chase the next time
		// attack range is lost.
		m_bIsOnChaseStandBy = false;
		SetBehavior(EMonsterMode.eMonChase);

		JCameraShake cameraShake = GetComponent<JCameraShake>();
		if(null == cameraShake) {
			return;
		}
		cameraShake.SetShake(JCameraShake.ShakeState.eChaseShake);
	}


	/// <summary>
	/// Outside the player's map the monster falls back to patrol. Otherwise it enters find mode,
	/// schedules OnChaseAfterTime after ChaseDelay by name, turns toward the player, mutes the
	/// background music and plays an appearance sound. If the player is unbeatable it returns
	/// before the shake and screen effect, but the chase is still scheduled.
	/// </summary>
	public void OnFind()
	{
		// 타겟이 있는 그룹 객체 찾는다.
		if(false == IsSameMapWithPlayer()) {
			OnPatrol();
			return;
		}

		SetBehavior(EMonsterMode.eMonFind);
		StartCoroutine("OnChaseAfterTime", ChaseDelay);
		// 플레이어 방향으로 몬스터 회전
		GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
		MoveToX(goPlayer.transform.position, 0.0f);

        AudioManager.Instance.BgmMuteOn(true);
        AudioManager.E_FxSound eFxSound = AudioManager.E_FxSound.NONE;
		// Spawn types 0 and 1 give APPEAR1, 2 and 3 give APPEAR2, and any other value leaves NONE.
		switch (m_nSpawnType) {
			case 0:
			case 1:
				eFxSound = AudioManager.E_FxSound.MONSTER_APPEAR1;
				break;
			case 2:
			case 3:
				eFxSound = AudioManager.E_FxSound.MONSTER_APPEAR2;
				break;
			default:
				break;

		}
			
		AudioManager.Instance.StopMonsterAppearSoundFadeOut();
		AudioManager.Instance.AddEffectBgmAndPlay(eFxSound, AudioManager.E_SoundType.BGM);

		if(null != goPlayer) {
			// 캐릭터 무적 토이니를 썼느냐?
			if(goPlayer.GetComponent<MoveChar>().GetUnbeatableMode()) {
				return;
			}
			MoveToX(goPlayer.transform.position, 0.0f);
		}

		JCameraShake cameraShake = GetComponent<JCameraShake>();
		if(null != cameraShake) {
			cameraShake.SetShake(JCameraShake.ShakeState.eFindShake);
		}

		Utility.LogError("OnFind DestDir: "+m_vDestDir.x+"transform : "+this.transform.localScale);
		// A positive x means the player is to the right and passes false; zero or negative passes
		// true.
		if (m_vDestDir.x > 0) 
        {
			UiManager.Instance.OnKillerEffectFullScreen(false);
        } 
        else 
        {
			UiManager.Instance.OnKillerEffectFullScreen(true);
        }   
	}

	/// <summary>
	/// Stops the attack loop and the shake, then idles. Without bIsWait the monster idles until
	/// IdleCheckBehavior reacts. With it, SetReturnMode resumes returnMode after fWaitTime, and a
	/// patrol return also reloads the player's group and turns toward the next waypoint 2 seconds
	/// before leaving.
	/// </summary>
	public void OnIdle(bool bIsWait = false, bool bIsInit = false, EMonsterMode returnMode = EMonsterMode.eMonNone, float fWaitTime = 0.0f)
	{
		StopCoroutine("OnAttackAfterTime");

		JCameraShake cameraShake = GetComponent<JCameraShake>();
		if(null != cameraShake) {
			cameraShake.StopShakeLoop();
		}

		m_IsWait = bIsWait;
		m_ReturnMode = returnMode;
		SetBehavior(EMonsterMode.eMonIdle);


		if(true == m_IsWait) {
			if(EMonsterMode.eMonPatrol == m_ReturnMode) {
				SetWayPointGroup(GetPlayerWayPointGroup(true));		// 타겟이 존재하는 웨이포인트 그룹을 찾는다.

				// Example: fWaitTime 4 turns the monster at 2 seconds and leaves at 4; fWaitTime 1
				// is clamped to a turn at 0.
				float waitTime = fWaitTime - 2.0f;
				if(0.0f > waitTime) {
					waitTime = 0.0f;
				} 
				StartCoroutine(IdleRotate(waitTime));
			}

			m_ReturnModeCoroutine = SetReturnMode(returnMode, fWaitTime, bIsInit);
			if(null != m_ReturnModeCoroutine) {
				StartCoroutine(m_ReturnModeCoroutine);
			}
		}
	}

	//
	public void OnPatrol() {
		OnPatrol(defaultNextWayPointMoveDelay);
	}

	//
	public void OnPatrol(float _nextWayPointMoveDelay) {
		nextWayPointMoveDelay = _nextWayPointMoveDelay;


		SetWayPointGroup(	GetPlayerWayPointGroup(true));
		SetBehavior(EMonsterMode.eMonPatrol);
		JCameraShake cameraShake = GetComponent<JCameraShake>();
		if(null != cameraShake) {
			cameraShake.StopShakeLoop();
		}

		//타격음지속시간 확인하여 사운드효과 종료
		MonsterEffectSoundOff(2.0f);


	}

	// 정찰
	public void OnScout() {
		SetBehavior(EMonsterMode.eMonScout);
		MonWayPoint CurWp = (MonWayPoint)m_WayPointList[m_nWayPointIdx];
		bool fDisappear = GetCurrentMapName() != CurWp.GetCurrentMapName();
		StartCoroutine(OnScoutExit(2.0f, m_bIsPlayerHideMode, fDisappear));
	}

	// 정찰 달리기
	public void OnScoutRun() {
		SetBehavior(EMonsterMode.eMonScoutRun);
	}
	/// <summary>
	/// True only in idle or patrol.
	/// </summary>
	public bool CheckReadyMode() {
		if(EMonsterMode.eMonIdle == currentMonsterMode || EMonsterMode.eMonPatrol == currentMonsterMode)
			return true;
		return false;
	}
	/// <summary>
	/// Does nothing unless there is more than one tagged WayPointGroup and the player has a
	/// MapCheckManager. Every group with a waypoint in the player's map is passed to
	/// SetWayPointGroup, so the last match in array order wins. The monster then stands in alarm
	/// mode until AlarmDelay runs out.
	/// </summary>
	public void OnAlarm()
	{
		GameObject[] goWayPointGroup = GameObject.FindGameObjectsWithTag("WayPointGroup");
		GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");

		if(null == goWayPointGroup || null == goPlayer )
		{
			return;
		}

		MapCheckManager mapCheckManager = goPlayer.GetComponentInChildren<MapCheckManager>();
		int nCount = goWayPointGroup.Length;
		if(nCount > 1 && mapCheckManager != null)
		{
			for(int i=0; i<nCount; i++)
			{
				MonWayPointGroup monWayPointGroup = goWayPointGroup[i].GetComponent<MonWayPointGroup>();
				if(null == monWayPointGroup)
				{
					continue;
				}

				for(int j=0; j<monWayPointGroup.GetWayPointTotalCount(); j++)
				{
					if(mapCheckManager.currentMapName == monWayPointGroup.GetWayPointCurrentMapName(j))
					{
						SetWayPointGroup(goWayPointGroup[i]);
					}
				}
			}
		}
		else
		{
			return;
		}

		SetBehavior(EMonsterMode.eMonAlarm);
		StartCoroutine("OnAlarmAfterTime", AlarmDelay);
		Utility.LogError("OnAlarmAfterTime");
	}

	//
    public void CheckPlayerIntheSameRoom()  {          
       if(IsSameMapWithPlayer()) {            
           Utility.LogError("player find in the room");       
           StopCoroutine("OnActionAfterAlarm");      
           SetBehavior(EMonsterMode.eMonChase);    
       } 
   } 

	/// <summary>
	/// Calls WayPointMove once, moving a single frame's step, or teleporting if the waypoint is in
	/// another map. It then schedules the return to idle.
	/// </summary>
	private void OnAlamMove()
	{
		StopCoroutine("OnAlarmAfterTime");
		Utility.LogError("call onalarm move");		
		WayPointMove(EMonsterMode.eMonAlarm);
		StartCoroutine("OnActionAfterAlarm", ACtionAlarmDelay);
	}

	private void OnAlarmAction()
	{
		StopCoroutine("OnActionAfterAlarm");
		OnIdle(true, true, EMonsterMode.eMonPatrol);
	}

	private void FindAction()
	{
	}

	/// <summary>
	/// Per-frame transition checks. Exit and None have no checks, so leaving them relies on the
	/// coroutines.
	/// </summary>
	private void AutoSwitchBehavior()
	{
		switch(currentMonsterMode)
		{
			case EMonsterMode.eMonAlarm:
				CheckPlayerIntheSameRoom();
			break;
			case EMonsterMode.eMonAttack:
				AttackCheckBehavior();
			break;
			case EMonsterMode.eMonChase:
				ChaseCheckBehavior();
			break;
			case EMonsterMode.eMonFind:
				FindCheckBehavior();
			break;
			case EMonsterMode.eMonPatrol:
				PatrolCheckBehavior();
			break;
			case EMonsterMode.eMonIdle:
				IdleCheckBehavior();
			break;
			case EMonsterMode.eMonScout:
				ScoutCheckBehavior();
			break;
			case EMonsterMode.eMonScoutRun:
				ScoutRunCheckBehavior();
			break;

			default:
			break;
		}
	}

	// 공격가능한 위치까지 다시 돌아가서 공격 모드로 지정한 후
	public void AttackCheckBehavior()
	{
		// 타겟이랑 공격 거리가 공격 가능한 거리인지 검사
		if(false == m_IsInAttackRange && false == m_bIsOnChaseStandBy)
		{
			StopCoroutine("OnAttackAfterTime");
			StartCoroutine("OnChaseAfterTime", AttackDelay);
			m_bIsOnChaseStandBy = true;
		}
	}

	//
	public void ChaseCheckBehavior()
	{
		GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
		if(null == goPlayer)
		{
			return;
		}

		MapCheckManager playerMapCheckManager = goPlayer.GetComponentInChildren<MapCheckManager>();
		if(null == playerMapCheckManager)
		{
			return;
		}

		// 타겟이 하이드 모드에 들어갔거나 캐릭터가 공격 범위에 있거나 문이나 계산대에 진입
		if(true == m_bIsPlayerHideMode || true == m_IsInAttackRange || true == playerMapCheckManager.IsMonsterAccessBan()) {
			JCameraShake cameraShake = GetComponent<JCameraShake>();
			if(null != cameraShake) {
				cameraShake.StopShakeLoop();
			}
		}


		// 타겟이 유저이고 유저가 하이드 모드 안이다.
		if(true == m_bIsPlayerHideMode && playerMapCheckManager.currentMapName == GetCurrentMapName()) {
			if(false == m_IsInFindRange) {
				// false drops the patrol-group filter, so a scout group covering the player's map
				// can be chosen.
				SetWayPointGroup(GetPlayerWayPointGroup(false));		// 타겟이 존재하는 웨이포인트 그룹을 찾는다.
				Utility.LogError("chasecheckBehavior Time : "+System.DateTime.Now.Second);
				OnScout();
			}
			else if(m_IsInAttackRange) {
				MoveChar moveChar = goPlayer.GetComponent<MoveChar>();
				if(null != moveChar) {
					moveChar.ForceHideModeOff();
				}

				// 느리게 걷는 상황일때 추가적인 이동속력 상승으로 공격 여부 체크
				OnAttack();
			}
		}
		else if(m_IsInAttackRange) {
			OnAttack();
		}
	}

	//
	public void FindCheckBehavior()
	{
	}

	//
	public void PatrolCheckBehavior()
	{
		// NPCs and a hidden player never trigger the find.
		if(m_IsInFindRange && false == m_bIsPlayerHideMode && false == IsNPC) {
			OnFind();
		}
	}

	//
	public void IdleCheckBehavior()
	{
		// Before finding, it stops the pending map move, attack loop and return coroutine, so none
		// of them can override the find.
		if( (m_IsInFindRange && false == m_bIsPlayerHideMode && false == IsNPC) || 
			(m_IsWait && EMonsterMode.eMonPatrol == currentMonsterMode) )
		{
			StopCoroutine("ChaseMoveMapToPlayer");
			StopCoroutine("OnAttackAfterTime");
			if(null != m_ReturnModeCoroutine) {
				StopCoroutine(m_ReturnModeCoroutine);
			}
			OnFind();
		}
	}

	//
	public void ScoutCheckBehavior()
	{
		if(m_IsInFindRange && false == m_bIsPlayerHideMode) {
			OnFind();
		}
	}

	//
	public void ScoutRunCheckBehavior()
	{
		// Finding takes priority; otherwise it turns to scout only after arriving at a waypoint
		// with a positive rotation delay.
		if(m_IsInFindRange && false == m_bIsPlayerHideMode) {
			OnFind();
		} else if(m_bIsNextWayPoint && 0.0f < m_fWayPointCurRotationDelay) {
			OnScout();
		}
	}



	//////////////////////////////////////
	// 몬스터 Get,Set 함수
	//////////////////////////////////////
	public EMonsterMode GetCurrentMode()
	{
		return currentMonsterMode;
	}
	/// <summary>
	/// The three setters below only store flags; the check behaviors read them on the next Update.
	/// </summary>
	public void SetIsFindRange(bool bIsRange)
	{
		m_IsInFindRange = bIsRange;
	}
	public void SetIsAttackRange(bool bIsRange)
	{
		m_IsInAttackRange = bIsRange;
	}
	public void SetIsPlayerHideMode(bool bIsHide)
	{
		m_bIsPlayerHideMode = bIsHide;
	}
	/// <summary>
	/// Also refreshes m_IsInFindRange from MonCollision.FindRangeCheck, which SetReturnMode relies
	/// on.
	/// </summary>
	public void SetIsStairMode(bool bIsStair)
	{
		MonCollision monCollision = GetComponent<MonCollision>();
		if(null != monCollision) {
			monCollision.SetStair(bIsStair);
			SetIsFindRange(monCollision.FindRangeCheck());
		}
	}

	/// <summary>
	/// Returns false when the player or its MapCheckManager is missing, and true only when both map
	/// names are equal.
	/// </summary>
	public bool IsSameMapWithPlayer()
	{
		GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
		if(null == goPlayer)
		{
			return false;
		}

		MapCheckManager playerMapCheckManager = goPlayer.GetComponentInChildren<MapCheckManager>();
		if(null == playerMapCheckManager)
		{
			return false;
		}

		// 몬스터와 플레이어가 같은 방에 있는지 체크
		if(GetCurrentMapName() == playerMapCheckManager.currentMapName)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Reads the map name from a MapCheckManager in the monster's own children.
	/// </summary>
	public string GetCurrentMapName()
	{
		// 현재 맵 이름 찾기
		MapCheckManager mapCheckManager = GetComponentInChildren<MapCheckManager>();
		if(null != mapCheckManager)
		{
			return mapCheckManager.currentMapName;
		}

		return "";
	}


	//////////////////////////////////////
	// 웨이포인트 관련
	//////////////////////////////////////
	private void SetWayPointGroup(GameObject wayPointGroup)
	{
		// 경로 그룹이 체크한 경로 그룹이랑 같으면 패스
		if(m_CurWayPointGroup == wayPointGroup || null == wayPointGroup)
		{
			return;
		}

		// 경로 그룹 세팅
		if(null != m_WayPointList) {
			m_WayPointList.Clear();
		}
		else {
			m_WayPointList = new ArrayList();
		}

		m_nWayPointIdx = 0;
		m_bIsMinusCount = false;
		m_bIsNextWayPoint = false;
		m_CurWayPointGroup = wayPointGroup;

		MonWayPointGroup monWayPointGroup = m_CurWayPointGroup.GetComponent<MonWayPointGroup>();
		m_bCurWayIsReverse = monWayPointGroup.GetIsReverse();
		m_nCurWayMoveTotalCount = monWayPointGroup.GetMoveTotalCount();
		m_nCurWayMoveCount = m_nCurWayMoveTotalCount;
		m_CurWayPointNextGroup = monWayPointGroup.GetNextWayPointGroup();


		// 경로 추가
		for(int i=0; i<m_CurWayPointGroup.transform.childCount; i++)
		{
			Transform child = m_CurWayPointGroup.transform.GetChild(i);
			MonWayPoint monWayPoint = null;
			if(null != child)
			{
				monWayPoint = child.GetComponent<MonWayPoint>();
			}

			// Only direct children tagged WayPoint that carry MonWayPoint are added, in hierarchy
			// order, which sets the walking order.
			if("WayPoint" == child.tag && null != monWayPoint)
			{
				m_WayPointList.Add(monWayPoint);
			}
		}
	}

	private int GetWayPointListCount()
	{
		return m_WayPointList.Count;
	}

	/// <summary>
	/// No groups gives null; a single group, or a player without MapCheckManager, gives the first
	/// group. Otherwise it returns the first group in array order with a waypoint in the player's
	/// map, filtered to patrol groups when asked. With no match it falls back to
	/// m_CurWayPointNextGroup, which may be null.
	/// </summary>
	private GameObject GetPlayerWayPointGroup(bool bIsCheckPatrolWayPoint)
	{
		GameObject[] goWayPointGroup = GameObject.FindGameObjectsWithTag("WayPointGroup");
		GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");

		if(null == goWayPointGroup || null == goPlayer )
		{
			return null;
		}

		MapCheckManager mapCheckManager = goPlayer.GetComponentInChildren<MapCheckManager>();
		int nCount = goWayPointGroup.Length;

		if(0 == nCount)
		{
			return null;
		}
		else if(1 == nCount || null == mapCheckManager) {
			return goWayPointGroup[0];
		}
		else
		{
			for(int i=0; i<nCount; i++)
			{
				MonWayPointGroup monWayPointGroup = goWayPointGroup[i].GetComponent<MonWayPointGroup>();
				if(null == monWayPointGroup)
				{
					continue;
				}

				for(int j=0; j<monWayPointGroup.GetWayPointTotalCount(); j++)
				{
					bool bIsWP = true;

					if(bIsCheckPatrolWayPoint)
					{
						bIsWP = monWayPointGroup.IsPatrolWayPointGroup();
					}

					if(mapCheckManager.currentMapName == monWayPointGroup.GetWayPointCurrentMapName(j) && bIsWP == true)
					{
						return goWayPointGroup[i];
					}
				}
			}
		}


		return m_CurWayPointNextGroup;
	}

	// 타겟이 다른방으로 이동했을때 이동할 WayPoint 그룹 찾기
	private void GoNextWayPointGroup()
	{
		if(null != m_CurWayPointNextGroup) {
			SetWayPointGroup(m_CurWayPointNextGroup);
		}
	}

	// NPC
	// Event에서 NPC 경로 그룹 이동을 하기위한 EventFunc 입니다.
	Utility.EventFunc npcSpawnFunc = null;
	Utility.EventFunc npcMoveEndFunc = null;
	/// <summary>
	/// Stores both callbacks and fires the spawn callback at once.
	/// </summary>
	public void InitMoveNpcEvent(Utility.EventFunc StartFunc, Utility.EventFunc EndFunc) {
		// Spawn
		npcSpawnFunc = StartFunc;
		npcMoveEndFunc = EndFunc;
		OnNPCSpawn();
	}

	private void OnNPCSpawn() {
		if(null != npcSpawnFunc) {
			npcSpawnFunc();
		}
	}

	/// <summary>
	/// WayPointMove calls this when an NPC's move count drops below zero.
	/// </summary>
	private void OnNPCWayPointMoveEnd() {
		if(null != npcMoveEndFunc) {
			npcMoveEndFunc();
		}
	}

	/// <summary>
	/// Goes through SetWayPointGroup, so passing the current group keeps its progress.
	/// </summary>
	private void SetNPCWayPointGroup(GameObject wayPointGroup) {
		NPCWayPointGroup = wayPointGroup;
		SetWayPointGroup(NPCWayPointGroup);
	}

	private void MonsterEffectSoundOff(float delay = 0.0f) {
		if(IsNPC) {
			return;
		}
		AudioManager.Instance.SetMonsterAppearSoundFadeOut(delay);
	}

	/// <summary>
	/// Enters a mode through the full On* methods, including their coroutines and shakes. Alarm,
	/// Exit and None fall to OnIdle.
	/// </summary>
	private void SetBehaviorOnInit(EMonsterMode mode) {
		switch(mode)
		{
			case EMonsterMode.eMonAttack:
				OnAttack();
			break;
			case EMonsterMode.eMonChase:
				OnChase();
			break;
			case EMonsterMode.eMonFind:
				OnFind();
			break;
			case EMonsterMode.eMonPatrol:
				OnPatrol();
			break;
			case EMonsterMode.eMonScout:
				OnScout();
			break;
			case EMonsterMode.eMonScoutRun:
				OnScoutRun();
			break;
			case EMonsterMode.eMonIdle:
			default:
				OnIdle();
			break;
		}
	}

	public void CameraStopAllShake() {
		JCameraShake cameraShake = GetComponent<JCameraShake>();
		if(null == cameraShake) {
			return;
		}
		cameraShake.AllStopJCameraShake();
	}
	public void CameraStartShake(JCameraShake.ShakeState eState) {
		JCameraShake cameraShake = GetComponent<JCameraShake>();
		if(null == cameraShake) {
			return;
		}

		cameraShake.SetShake(eState);
	}

	/// <summary>
	/// Only door navigators are queued; cabinet moves and other types are ignored.
	/// </summary>
	public void PushPlayerUseNaviEvent(EventNavigator eventNavigator, GameObject goPlayer) {
		switch(eventNavigator.eventNaviType) {
			case EventNavigator.eEventNaviType.ENTER_DOOR:	// 입장문 이동
			case EventNavigator.eEventNaviType.EXIT_DOOR:	// 퇴장문 이동
				EnqueueChaseObj(eventNavigator);
			break;
			case EventNavigator.eEventNaviType.HIDE_MOVE_CABINET:// 캐비넷으로 이동
			break;
			default:
			break;
		}
	}

	/// <summary>
	/// A door used from the monster's own map clears older entries. The door is then queued only
	/// while chasing, attacking, finding or idling before a chase. Example: the player leaves
	/// through door A and then B while the monster chases elsewhere; the queue holds A, B and the
	/// monster heads for A first.
	/// </summary>
	void EnqueueChaseObj(object NaviObj) {
		// 자기가 있는 위치에 오면 최상단이 아닌 다른것도 없어도돼
		GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
		if(null != goPlayer) {
			MapCheckManager playerMapCheckManager = goPlayer.GetComponentInChildren<MapCheckManager>();
			if(playerMapCheckManager.currentMapName == GetCurrentMapName()) {
				ClearChaseQueue();
			}
		}

		if(EMonsterMode.eMonChase == currentMonsterMode || 
			(EMonsterMode.eMonIdle == currentMonsterMode && EMonsterMode.eMonChase == m_ReturnMode) || 
			EMonsterMode.eMonAttack == currentMonsterMode || // 근접해서 때릴때 Queue 데이터 넣도록
			EMonsterMode.eMonFind == currentMonsterMode) { // 몬스터 업 시키는동안 Queue 함수 확인
			ChasePosQueue.Enqueue(NaviObj);
		}
	}
	/// <summary>
	/// Returns null when the queue is empty.
	/// </summary>
	object DequeueChaseObj() {
		if(ChasePosQueue.Count <= 0) {
			return null;
		}
		return ChasePosQueue.Dequeue();
	}

	/// <summary>
	/// Copies the queue to an array to peek by index; out-of-range indexes return null.
	/// </summary>
	private object GetChaseQueueIndex(int index) {
		if(index < 0 || index >= ChasePosQueue.Count || 0 == ChasePosQueue.Count) {
			return null;
		}

		return ChasePosQueue.ToArray()[index];
	}

	private void ClearChaseQueue() {
		ChasePosQueue.Clear();
	}

	//////////////////////////////////////
	// 공통 이동 관리
	//////////////////////////////////////
	public void MoveToX(Vector3 dest, float speed) {
		Vector3 src = this.transform.position;
		m_vDestDir = dest - src;
		m_vDestDir.z = 0.0f;
		m_vDestDir.Normalize();
		var moveDir = m_vDestDir * speed * Time.deltaTime;
		_char_con.Move(moveDir);
	}
	public void MoveTo(Vector3 dest, float speed)
	{
		Vector3 src = this.transform.position;
		m_vDestDir = dest - src;
		m_vDestDir.Normalize();
		var moveDir = m_vDestDir * speed * Time.deltaTime;
		_char_con.Move(moveDir);
	}

	// 이동
	private void IdleMove()
	{
		StopMove();
	}
	/// <summary>
	/// FIFO of EventNavigator doors used by the player, created in Init. ChaseMove peeks the head
	/// and ChaseMoveMapToPlayer dequeues it.
	/// </summary>
	Queue ChasePosQueue;// ChasedataqueueList

	/// <summary>
	/// The first default is the idle pause at waypoints; the second is the idle time near a door
	/// before SetReturnMode decides the chase.
	/// </summary>
	const float defaultNextWayPointMoveDelay = 4.0f;
	const float defaultChaseMoveDelay = 4.0f;
	float nextWayPointMoveDelay;

	/// <summary>
	/// In another map the monster heads for the first queued door, or patrols if none is queued.
	/// Within m_fMoveErrorScope on x it starts the map move, which fires at 2 seconds, and idles
	/// until SetReturnMode decides at 4 seconds. In the same map it moves straight toward the
	/// player.
	/// </summary>
	void ChaseMove() {
		if(false == IsSameMapWithPlayer())	// 다른방이면 playerpos
		{// 타겟 위치를 쫓아가면서 Idle 상태로 한다.

			GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
			if(null == goPlayer) {
				return;
			}

			MapCheckManager playerMapCheckManager = goPlayer.GetComponentInChildren<MapCheckManager>();
			if(null == playerMapCheckManager)
			{
				return;
			}

			EventNavigator chaseEventNavi = (EventNavigator)GetChaseQueueIndex(0);
			if(null == chaseEventNavi || null == chaseEventNavi.gameObject) {
				OnPatrol();
				return;
			}
			// 몬스터와 플레이어 사이 거리
			Vector3 vEventNaviPos = chaseEventNavi.gameObject.transform.position;
			// Distance is measured on x only because y and z are zeroed on both points.
			vEventNaviPos.y = 0.0f;
			vEventNaviPos.z = 0.0f;
			Vector3 vPos = transform.position;
			vPos.y = 0.0f;
			vPos.z = 0.0f;
			float distance = Vector3.Distance(vEventNaviPos, vPos);

			Vector3 naviPos = chaseEventNavi.gameObject.transform.position;
			// The target keeps the monster's own y and z, so the step changes only x.
			naviPos.z = this.gameObject.transform.position.z;
			naviPos.y = this.gameObject.transform.position.y;
			
			// 타겟하고 가까우면 이동 모드로 바꾸기
			if(distance < m_fMoveErrorScope) {
				StartCoroutine("ChaseMoveMapToPlayer");
				OnIdle(true, true, EMonsterMode.eMonChase, defaultChaseMoveDelay);
			}
			else {
				// When a full step of ChaseSpeed times deltaTime would pass the door, the distance
				// is passed as the speed instead.
				if((ChaseSpeed*Time.deltaTime) > distance) {
					MoveToX(naviPos, distance);
				}
				else {
					MoveToX(naviPos, ChaseSpeed);
				}
			}
		}
		else
		{
			GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
			if(null != goPlayer)
			{
				MoveToX(goPlayer.transform.position, ChaseSpeed);
			}
		}
	}

	// 이동
	private void PatrolMove()
	{
		// Arrival hands over to OnIdle, which later resumes patrol toward the next waypoint.
		m_WayPointMoveSpeed = this.PatrolSpeed;
		WayPointMove(EMonsterMode.eMonIdle);
	}

	// 달리기 이동
	private void ScoutRunMove()
	{
		// Arrival hands over to OnScout instead of idle.
		m_WayPointMoveSpeed = this.ScoutRunSpeed;
		WayPointMove(EMonsterMode.eMonScout);
	}

	// 웨이 포인트 이동
	private void WayPointMove(EMonsterMode stopMode)
	{
		if(0 == m_WayPointList.Count) {
			// Point 초기화후
			m_nWayPointIdx = 0;
			// 이동 모드일때만 실행
			if(IsNPC) {
				SetWayPointGroup(NPCWayPointGroup);
			}
			else {
				SetWayPointGroup(GetPlayerWayPointGroup(true));
			}
		}

		if(0.0f != m_fWayPointCurRotationDelay || 0 == m_WayPointList.Count) {
			return;
		}

		if(true == m_bIsNextWayPoint)
		{
			// 이동 인덱스 지정
			m_nWayPointIdx = GetNextWayPointIndex(m_bCurWayIsReverse);
			m_bIsNextWayPoint = false;

			// 지정된 이동 횟수가 존재하면서 타겟을 놓쳐서 라운드 횟수가 감소될때
			if(0 < m_nCurWayMoveTotalCount)
			{
				m_nCurWayMoveCount--;
				if(m_nCurWayMoveCount < 0)
				{
					if(IsNPC) {
						OnIdle();
						OnNPCWayPointMoveEnd();
						return;
					}
					else {
						// 이동 횟수가 0보다 작아지면 다음 그룹으로 이동
						if(null != m_CurWayPointNextGroup) {
							GoNextWayPointGroup();
						}
						else {
							SetWayPointGroup(GetPlayerWayPointGroup(true));
						}

						if(false == m_bIsPlayerHideMode)
						{
							// A visible player leads to an idle wait and return to patrol; a
							// hidden one first plays the exit animation through OnExit.
							OnIdle(true, true, EMonsterMode.eMonPatrol, nextWayPointMoveDelay);
						}
						else
						{
							StartCoroutine(OnExit(2.0f, nextWayPointMoveDelay));
						}
						return;
					}
				}
			}
		}

		MonWayPoint monWayPoint = (MonWayPoint)m_WayPointList[m_nWayPointIdx];
		// The monster position takes the waypoint's z, so the distance counts only x and y.
		Vector3 vecMonsterPos = new Vector3(this.transform.position.x, this.transform.position.y, monWayPoint.GetPosition().z);

		float distance = Vector3.Distance(monWayPoint.GetPosition(), vecMonsterPos);

		// 몬스터가 웨이포인트에 도착했을 경우 
		if(m_fMoveErrorScope > distance)
		{
			m_bIsNextWayPoint = true;

			switch (stopMode)
			{
				case EMonsterMode.eMonIdle:
					OnIdle(true, false, EMonsterMode.eMonPatrol, nextWayPointMoveDelay);


					 break;
				case EMonsterMode.eMonScout:
					OnScout();
					break;
				
			}
		}		
		else 
		{
			// 타겟와 몬스터의 Z거리차이가 많이 나므로 이동속도만 보정해준다.
			if(GetCurrentMapName() == monWayPoint.GetCurrentMapName()) {
				if((m_WayPointMoveSpeed)*Time.deltaTime > distance) {
					MoveToX(monWayPoint.GetPosition(), distance);
				}
				else {
					MoveToX(monWayPoint.GetPosition(), m_WayPointMoveSpeed);
				}
			}
			else {
				// A waypoint in another map is reached by teleporting in a single frame.
				this.transform.position = monWayPoint.GetPosition();
			}
		}
	}

	// 다음 포인트 검색
	private int GetNextWayPointIndex(bool bIsChaseReverse)
	{
		// m_bIsMinusCount is flipped only in reverse mode and cleared when a group is set. A
		// 4-point round trip visits 0,1,2,3,2,1,0,1. Non-reverse mode wraps to 0.
		int nCurWayPointIndex = m_nWayPointIdx;

		int nPointTotal = m_WayPointList.Count;
		// With fewer than 2 points the next index is 0.
		if(2 > nPointTotal) {
			return 0;
		}

		if(true == m_bIsMinusCount) {
			nCurWayPointIndex--;
		}
		else {
			nCurWayPointIndex++;
		}

		if(true == bIsChaseReverse)
		{
			if(nCurWayPointIndex >= nPointTotal) {
				m_bIsMinusCount = true;
				// Overshooting the end turns the walk around. With 4 points, index 4 becomes 2, so
				// the last point is not repeated; index -1 becomes 1.
				nCurWayPointIndex = nPointTotal - 2;
			}
			else if(nCurWayPointIndex < 0) {
				m_bIsMinusCount = false;
				nCurWayPointIndex = 1;
			}
		}
		else
		{
			if(nCurWayPointIndex >= m_WayPointList.Count || 0 > nCurWayPointIndex)
			{
				nCurWayPointIndex = 0;
			}
		}

		return nCurWayPointIndex;
	}

	public enum EMonsterMode
	{
		eMonNone,		// 잠시 아무 행동도 하지 않는다.
		eMonIdle,		// 대기 모드 - 잠시 대기
		eMonPatrol,		// 순찰 - WayPoint 이동
		eMonChase,		// 타겟 쫓기(추적) - 타겟 타겟 추적
		eMonAttack,		// 공격
		eMonFind,		// 타겟을 찾았을 시
		eMonScout,		// 정찰 모드 - 정찰 WayPoint 이동
		eMonScoutRun,	// 정찰 모드 - 정찰 WayPoint 이동
		eMonAlarm,		// 매직 알람에 반응해서 지나가다가/.
		eMonExit,
	}

	/// <summary>
	/// Seconds in alarm mode before the alarm move, and then before the monster goes idle to return
	/// to patrol.
	/// </summary>
	public float AlarmDelay = 5.0f;
	public float ACtionAlarmDelay = 20.0f;
	public override void EnterObjectEventNavi(EventNavigator eventNavi) {
	}
}
