/*
 * Drives level changes. MoveScene stops audio, dialogue, camera effects and UI, then keeps or
 * creates the player for play levels and destroys it for menu and ending levels. It then shows the
 * loading page and runs LoadSyncLevel, which loads the level asynchronously, sets cameras and UI
 * through SettingUi and places the player at a tagged spawn point. MovePlayerFadeInOutEvent wraps
 * in-level moves and cutscenes in a fade to black and advances charStateReturnStap as it restores
 * the player. CharStateReturn reads that shared counter three seconds later and finishes any
 * restore step the fade has not reached.
 */
using UnityEngine;
using System.Collections;


public class SceneManagerComa : MonoBehaviour 
{
	/// <summary>
	/// Set by Init through Load; Instance returns null until Init has run.
	/// </summary>
	private static SceneManagerComa instance_;
	/// <summary>
	/// Restore-phase progress of MovePlayerFadeInOutEvent, from 0 to 4. CharStateReturn skips the
	/// steps already done and does nothing at 4.
	/// </summary>
	private int charStateReturnStap = 0;

    /// <summary>
    /// Values are passed to Application.LoadLevelAsync and compared with Application.loadedLevel,
    /// so they double as level indices. MAX is the bound that IsCheckInGameScene(int) checks
    /// against.
    /// </summary>
    public enum E_SCENE_LEVEL
    {
        NONE = -1,
        APPLICATION_MAIN = 0,
		MAIN = 1,
        OPENING = 2,
        WEST_BUILDING,
        MAIN_BUIDING,
        NORTH_BUILDING,
        BROKEN_NORTHBUILDING,
        BROKEN_MAINBUILDING,
        BROKEN_WESTBUILDING,
        ENDING,
        ENDING2,
        MAX,
    }

    /// <summary>
    /// Matched against MoveScenePos._pos to choose a spawn point. FORCE_MOVE makes MoveObject use
    /// the explicit world position given to MoveScene instead.
    /// </summary>
    public enum E_TARGET_POSITION
    {
        NONE = -1,
        POS_0 = 0,
        POS_1,
        POS_2,
        POS_3,
        FORCE_MOVE,
    }

    /// <summary>
    /// Set by SettingUi: MainUI for menu and ending levels, PLAY otherwise. Init and LoadSyncLevel
    /// branch on it.
    /// </summary>
    public enum E_SCENE_STATE
    {
        MainUI = 1,
        PLAY,
    }
	public E_SCENE_STATE sceneState = E_SCENE_STATE.MainUI;

	[SerializeField]	private uiLoading uLoading;
    [SerializeField]    private UISprite spriteLoadingBar;
    [SerializeField]    private Camera2DFollow camera2DFollow;

    [SerializeField]    private UICamera uiCamera;


	private static void Load(GameObject go)
	{
		instance_ = go.GetComponent <SceneManagerComa> ();
	}

	public static SceneManagerComa Instance
	{
		get { return instance_; }
	}

	/// <summary>
	/// Must run before Instance is used. It sets cameras and UI for the currently loaded level. On
	/// a play level it also runs, on the first MoveChar found, the same initialization that
	/// LoadSyncLevel runs after a load.
	/// </summary>
	public void Init()
	{
		Load (this.gameObject);
        uLoading.Hide();
		
        SettingUi(Application.loadedLevel);

		// This is the value SettingUi just set, unless it returned early for a missing
		// camera2DFollow; in that case the inspector value stands.
		if (sceneState == E_SCENE_STATE.MainUI) {
			return;
		}

		MoveChar moveChar = GameObject.FindObjectOfType<MoveChar>();

		if (moveChar == null) {
			Utility.LogError("Not Found MoveChar Script");
			return;
		}

		Utility.Log("update QuestActive Object");
		moveChar.Init();
		moveChar.InitEnviroment();
		moveChar.InitNaviEvent();
		moveChar.UpdateActiveNaviEvent(false);
	}

	/// <summary>
	/// Resets quest, item and achievement state, then plays cutscene C_1. When the cutscene
	/// finishes, it loads OPENING at POS_0 with the player facing positive x.
	/// </summary>
	public void GameStart()
	{
		QuestManager.Instance.Init();
		ItemManager.Instance.Init();
		AchievementManager.Instance.Init();
		// A game over before this hid the bottom buttons.
		UiManager.Instance.SetMiddleBottomActive(true);

		DialogueManager.Instance.CutScene ("C_1", () => {
			MoveScene(E_SCENE_LEVEL.OPENING, null, E_TARGET_POSITION.POS_0 , 1.0f);
		});
	}

	/// <summary>
	/// Removes the object found by the Enemy tag; FindWithTag returns only one, so any others stay.
	/// Unless deleteOnly is set, it then spawns the prefab for level at moveTarget, offset by the
	/// monster Y and Z settings. It does nothing if moveTarget is null.
	/// </summary>
	public void MoveMonster(int level, GameObject moveTarget, bool deleteOnly = false)
	{
		if (moveTarget == null) {
			Utility.LogError("Not Found MoveTarget");
			return;
		}

		GameObject monster = GameObject.FindWithTag("Enemy");

		if (monster != null) {

			Utility.Log("Delete prev Monster");
			GameObject.Destroy(monster);
			monster = null;

		}

		if (deleteOnly == true)
			return;

		if (monster == null) {
			// Levels above 3 are clamped, so level 5 loads object_Monster_3.
			if (level > 3) {
				level = 3;
				Debug.LogError("Not Over Level 4 ");
			}

			monster = Instantiate(Resources.Load ("Prefab/Monster/object_Monster_" + level.ToString()))  as GameObject;
			monster.SetActive (true);
		}

		if (monster != null) {
			monster.transform.position = new Vector3 (moveTarget.transform.position.x, moveTarget.transform.position.y + SettingManager.EtcObjectInstance ().monsterPositionBaseY, moveTarget.transform.position.z + SettingManager.EtcObjectInstance ().monsterPositionBaseZ);
			Utility.Log("Move Monster /type" + level.ToString());
		} else {
			Utility.LogError("Move Monster Fail");
		}
	}

	/// <summary>
	/// Instantiates the player prefab and runs InitForCreate. The object is returned even when it
	/// has no MoveChar; only an error is logged.
	/// </summary>
	public GameObject CreatePlayer()
	{
		GameObject playerObject = Instantiate (Resources.Load ("Prefab/object_Player")) as GameObject;
		MoveChar playerMoveCharScript = playerObject.GetComponent<MoveChar> ();

		if (playerMoveCharScript != null) {

			playerMoveCharScript.InitForCreate ();
			return playerObject;
		}

		Utility.LogError("Not Found MoveCharScript for Player Object");
		return playerObject;
	}

	/// <summary>
	/// Convenience form with no forced position, no carried status and no completion callback.
	/// </summary>
	public void MoveScene(E_SCENE_LEVEL nextLevel, GameObject moveTarget, E_TARGET_POSITION pos, float targetDirection)
	{
		MoveScene (nextLevel, moveTarget, pos, targetDirection, Vector3.zero, null, null);
	}

	/// <summary>
	/// Stops everything that could outlive the old level: effect sounds, dialogue coroutines,
	/// camera shake, camera effects and UI. It then keeps, creates or destroys the player depending
	/// on the next level and hands over to LoadSyncLevel. loadEndEvent runs after the new level is
	/// set up, while the loading page is still shown.
	/// </summary>
	public void MoveScene(E_SCENE_LEVEL nextLevel, GameObject moveTarget, E_TARGET_POSITION pos, float targetDirection, Vector3 forceMoveWorldPosition, 
		Status staus, Utility.EventFunc loadEndEvent)
	{
		AudioManager.Instance.StopAllEffectBgm ();
		AudioManager.Instance.BgmMuteOn (false);
		AudioManager.Instance.FxMuteOn (false);

		DialogueManager.Instance.ActiveWheel.InitWheel ();
		DialogueManager.Instance.StopAllCoroutines ();
		DialogueManager.Instance.ForceHide ();

		JCameraShake jShake = GameObject.FindObjectOfType<JCameraShake> ();

		if (jShake != null) {

			jShake.AllStopJCameraShake ();
		}

		UiManager.Instance.CurrentUiHide ();
		if(CameraEffectManager.Instance != null)
		{
			CameraEffectManager.Instance.AllEffectOff ();
		}
		UiManager.Instance.SetAllActive (false);

		//InGameScene to InGameScene
		MoveSceneData moveData = new MoveSceneData();

		// Play-to-play moves keep the player and only drop monster sounds. Moves to menu or ending
		// levels stop all of this component's coroutines, including a running fade or watchdog,
		// and destroy the Player-tagged object.
		if (this.IsCheckInGameScene ((int)nextLevel)) {

			AudioManager.Instance.RemoveAllMosterEffectBgm ();

		} else {
			this.StopAllCoroutines ();
			AudioManager.Instance.RemoveAllEffectBgm ();

			moveTarget = GameObject.FindGameObjectWithTag ("Player");

			if (moveTarget != null) {
				Destroy (moveTarget);
			}

			moveTarget = null;
		}

		// For a play level with no target given, an existing Player-tagged object is reused. Only
		// if none exists is one created, marked DontDestroyOnLoad and registered with
		// StatusManager, carrying staus when given.
		if (moveTarget == null) {
			if (IsCheckInGameScene (nextLevel)) {

				moveTarget = GameObject.FindGameObjectWithTag ("Player");

				if (moveTarget == null) {
					moveTarget = CreatePlayer ();

					if (moveTarget != null) {

						DontDestroyOnLoad (moveTarget);
						if(StatusManager.Instance != null)
						{
							if (staus == null) {
								StatusManager.Instance.SetPlayer(moveTarget);
							} else {
								StatusManager.Instance.SetPlayer(moveTarget, staus);
							}
						}
					}
				}
			}
		}

		moveData.moveTarget = moveTarget;
		moveData.nextLevel = nextLevel;
		moveData.targetPos = pos;
		moveData.forceMoveWorldPosition = forceMoveWorldPosition;
		moveData.eventFunc = loadEndEvent;

		// Only the sign of targetDirection counts, and it overwrites the x scale: -0.3 gives -1,
		// 2.5 gives 1, and 0 keeps the current facing.
		if (targetDirection != 0 && moveTarget != null) {
			float direction = 1;

			if (targetDirection < 0) {
				direction = -1;
			} else if (targetDirection > 0) {
				direction = 1;
			}

			moveTarget.transform.localScale = new Vector3 (direction, moveTarget.transform.localScale.y, moveTarget.transform.localScale.z);
		}

		SetEnvironmet(moveData.nextLevel);

		UiCameraModeOn (true);
		ShowLoadingPage (moveData);
		// Started by name, so it can be stopped by name. StopAllCoroutines in a later MoveScene to
		// a non-play level also cancels it.
		StartCoroutine ("LoadSyncLevel" , moveData);
	}

	/// <summary>
	/// Only OPENING counts as day; every other level, menus included, sets night.
	/// </summary>
	private bool IsCheckNight(E_SCENE_LEVEL nextLevel)
	{
		if (nextLevel == E_SCENE_LEVEL.OPENING)
			return false;

		return true;
	}

	private void SetEnvironmet(E_SCENE_LEVEL nextLevel)
	{
		EnvironmentManager._Night = this.IsCheckNight (nextLevel);
	}

	/// <summary>
	/// Values below MAX, including NONE (-1), go to the enum check. Values at or above MAX fall to
	/// the explicit list, which holds only levels below MAX, so they return true. Example: 0 is
	/// APPLICATION_MAIN and returns false; 3 is WEST_BUILDING and returns true.
	/// </summary>
	public bool IsCheckInGameScene(int sceneLevel)
	{
		if (sceneLevel < (int)E_SCENE_LEVEL.MAX) {

			E_SCENE_LEVEL setLv = (E_SCENE_LEVEL)sceneLevel;

			return IsCheckInGameScene (setLv);
		}

		if (sceneLevel == (int)E_SCENE_LEVEL.APPLICATION_MAIN ||
		    sceneLevel == (int)E_SCENE_LEVEL.MAIN ||
		    sceneLevel == (int)E_SCENE_LEVEL.ENDING ||
			sceneLevel == (int)E_SCENE_LEVEL.ENDING2) {

			return false;
		}

		return true;

	}

	/// <summary>
	/// The two menus and both endings are the non-play levels; everything else, NONE and MAX
	/// included, counts as play.
	/// </summary>
	private bool IsCheckInGameScene(E_SCENE_LEVEL eSceneLevel)
	{
		if (eSceneLevel == E_SCENE_LEVEL.APPLICATION_MAIN ||
			eSceneLevel == E_SCENE_LEVEL.MAIN ||
			eSceneLevel == E_SCENE_LEVEL.ENDING ||
			eSceneLevel == E_SCENE_LEVEL.ENDING2) {

			return false;	
		}

		return true;
	}

	/// <summary>
	/// Switches between menu and play setup. Without camera2DFollow it only ends dialogue events
	/// and leaves sceneState and UI as they are. The UI camera is always switched on, but its
	/// AudioListener is enabled only on non-play levels.
	/// </summary>
	private void SettingUi(int sceneLevel)
	{
		// DialogueManager 이벤트 중지 
		DialogueManager.Instance.EventEnd();

		if(camera2DFollow == null)
		{
			return ;	
		}

		// 씬 캠 (UI 캠) 컨트롤
		bool isInGameScene = IsCheckInGameScene(sceneLevel);

		if(isInGameScene == true)
		{
			sceneState = E_SCENE_STATE.PLAY;
			UiManager.Instance.SetAllActive(true);
		}
		else
		{
			sceneState = E_SCENE_STATE.MainUI;
			UiManager.Instance.SetAllActive(false);
		}
		camera2DFollow.gameObject.SetActive(isInGameScene);
		
		uiCamera.gameObject.SetActive(true);

		// Adds an AudioListener on first use if the UI camera lacks one.
		var listener = uiCamera.GetComponent<AudioListener>();
		if(listener == null)
		{
			listener = uiCamera.gameObject.AddComponent<AudioListener>();
		}
		listener.enabled = !isInGameScene;
	}

    /// <summary>
    /// Keeps the UI camera and follow camera mutually exclusive, and the UI camera's listener
    /// follows isUiMode. It does nothing if either reference is missing. MoveScene turns UI mode on
    /// for the loading page, and SettingUi later sets the cameras for the loaded level.
    /// </summary>
    public void UiCameraModeOn(bool isUiMode)
    {
        if (uiCamera == null)
        {
			return ;
        }

        if (camera2DFollow == null)
        {
			return ;
        }

		var listener = uiCamera.GetComponent<AudioListener>();
		if (listener == null)
		{
			listener = uiCamera.gameObject.AddComponent<AudioListener>();
		}
		listener.enabled = isUiMode;

        uiCamera.gameObject.SetActive(isUiMode);
        camera2DFollow.gameObject.SetActive(!isUiMode);
    }

	/// <summary>
	/// Toggles only the UI camera object; the follow camera and the listener are left unchanged.
	/// </summary>
	public void UiCameraActive(bool isActive)
	{
		if(uiCamera == null)
		{
			return ;
		}

		uiCamera.gameObject.SetActive(isActive);
	}

	private IEnumerator LoadSyncLevel(MoveSceneData moveData)
	{
		// The target is hidden while loading and reactivated once the level is done.
		if (moveData != null && moveData.moveTarget != null) {
			moveData.moveTarget.gameObject.SetActive (false);
		}
      
        UiManager.Instance.SetUiNotOpenMode(true);
	
		yield return new WaitForSeconds (0.00f);

		bool exit = false;

		yield return new WaitForSeconds (0.5f);

		AsyncOperation async = Application.LoadLevelAsync ((int)moveData.nextLevel);

		float loadValue = 0.0f;

		// The bar advances by 0.04 roughly every 0.01 seconds regardless of real progress, so it
		// needs about 25 steps to reach 1. After that the loop waits until the async load reports
		// done, so even a fast load shows the bar for all of those steps.
		while (exit == false) {

			uLoading.SetProgressBar(loadValue);

			yield return new WaitForSeconds(0.01f);

			if(loadValue < 1.0f)
			{
				loadValue += 0.04f;
			}

			if(loadValue >= 1.0f )
			{
				if( async.isDone)
				{
					spriteLoadingBar.fillAmount = 1.0f;
					exit = true;
				}
			}
		}

		Utility.Log("Scene Load Complete : " + moveData.nextLevel.ToString ());

		// Scene Load Complete UI control 
		MoveChar moveChar = null;
		if (moveData.moveTarget != null) {
		
			 moveChar = moveData.moveTarget.GetComponent<MoveChar>();
			moveData.moveTarget.gameObject.SetActive (true);
		}

		//UI Camera, Play Camera Setting
		SettingUi ((int)moveData.nextLevel);//cam , ui Setting 

		// MainUI means a menu or ending level. The MoveChar component is destroyed and moveChar
		// cleared, so the stamina and key-release steps at the end are skipped.
		if (sceneState == E_SCENE_STATE.MainUI) {

			if (moveChar != null)
			{
				moveChar.gameObject.SetActive(false);
				Destroy(moveChar);
			}
			moveChar = null;

			Utility.Log("UI Scene Player Delete");
		
		} else {		// to Game Play  state Setting
			// Placement runs before camera2DFollow.InitPosition and before MoveChar and
			// MapCheckManager are initialized.
			MoveObject(moveData);

            camera2DFollow.InitPosition();

			if (moveChar == null) {
				Utility.LogError ("Not Found MoveChar Script");
			} else {
				Utility.Log ("update QuestActive Object");
				moveChar.Init ();
				moveChar.InitEnviroment ();
				moveChar.InitNaviEvent ();
				moveChar.UpdateActiveNaviEvent (false);
			}

			MapCheckManager mapCheckManager = null;

			if (moveChar != null) {
				mapCheckManager = moveChar.GetComponentInChildren<MapCheckManager>();
			}

			if (mapCheckManager == null) {
				Utility.LogError("Not Found MapCheckManager");
			} else {
				Utility.Log ("player map check init");
				mapCheckManager.Init();
			}
		}

		// CutScentAfterSceneMove uses this callback to restart debuffs and player control.
		if (moveData.eventFunc != null) {
			moveData.eventFunc();
		}

		// Half-second pause before the loading page hides and UI, effect sounds, stamina and keys
		// are released.
		yield return new WaitForSeconds(0.5f);

		HideLoadingPage();
        UiManager.Instance.SetUiNotOpenMode(false);

		AudioManager.Instance.PlayAllEffectBgm ();

		if (moveChar != null) {
			CharStatus charStatus = moveChar.GetComponent<CharStatus> ();

			if (charStatus != null) {
				charStatus.ResetStaminaState ();
			}

			moveChar.SetDontDownKeyForEvent (false);
		}
	}

	private void ShowLoadingPage(MoveSceneData moveData)
	{
		uLoading.Init(moveData.nextLevel);
		uLoading.Show();
	}

	private void HideLoadingPage()
	{
		uLoading.Hide();
	}

	/// <summary>
	/// FORCE_MOVE copies the forced world position exactly. Otherwise the first MoveScenePos-tagged
	/// object whose _pos matches is used, with basePositionZforMap added to z. If none matches, the
	/// first tagged object is used and an error is logged. With no tagged objects the position is
	/// left as it was.
	/// </summary>
	private void MoveObject(MoveSceneData moveData)
	{
		if (moveData.moveTarget != null ) {

			if( moveData.targetPos == E_TARGET_POSITION.FORCE_MOVE)
			{
				moveData.moveTarget.transform.position = new Vector3(moveData.forceMoveWorldPosition.x, moveData.forceMoveWorldPosition.y, moveData.forceMoveWorldPosition.z);					
				return ;
			}

			GameObject[] objects = GameObject.FindGameObjectsWithTag("MoveScenePos");

			foreach(GameObject scenePosObject  in objects)
			{
				MoveScenePos scenePos = null;

				scenePos = scenePosObject.GetComponent<MoveScenePos>();

				if (scenePos != null && scenePos._pos == moveData.targetPos) {
					moveData.moveTarget.transform.position = new Vector3(scenePosObject.transform.position.x, scenePosObject.transform.position.y, scenePosObject.transform.position.z  + SettingManager.PlayerInstance().basePositionZforMap);				
					return;
				}
			}

			if (objects.Length > 0) {

				Utility.LogError("Not SearchMoveTarget = " + moveData.targetPos.ToString());
				moveData.moveTarget.transform.position = new Vector3(objects[0].transform.position.x, objects[0].transform.position.y, objects[0].transform.position.z  + SettingManager.PlayerInstance().basePositionZforMap);
			}
		}
	}

	/// <summary>
	/// Fades using the player found by MoveChar.FindPlayer, then changes level with that player as
	/// the move target, so it is kept rather than recreated. Does nothing if no player is found.
	/// </summary>
	public void SceneMove(float delay, bool cameraStop, bool sceneMove, E_SCENE_LEVEL moveLevel, E_TARGET_POSITION targetMovePos, float targetDirection)
	{
		MoveChar playerMoveCharScript = MoveChar.FindPlayer();

		if(playerMoveCharScript == null){
			return ;
		}

		StartCoroutine (MovePlayerFadeInOutEvent(
			playerMoveCharScript, 
			delay,
			cameraStop,
			sceneMove,
			delegate{
				MoveScene(
					moveLevel,
					playerMoveCharScript.gameObject, 
					targetMovePos,
					targetDirection);
			}));

	}

	/// <summary>
	/// Runs a fade, then a cutscene, then either a level change or a return to play. Before the
	/// fade it hides and locks the UI, stops stamina drain and debuffs, removes CanX and refills
	/// stamina. The fade always runs with camera reset and overlay clearing switched on.
	/// </summary>
	public void CutScentAfterSceneMove(float delay, bool cameraStop, bool sceneMove, 
		E_SCENE_LEVEL moveLevel, E_TARGET_POSITION movePos, float charDirectionX,
		bool cutSceneAfterMoveLevel, string cutSceneID, MeshRenderer meshRenderer){

		MoveChar playerMoveCharScript = MoveChar.FindPlayer();
		if(playerMoveCharScript == null){
			return ;
		}

		UiManager.Instance.SetAllActive (false);
		UiManager.Instance.SetUiNotOpenMode (true);

		CharStatus charStatus = playerMoveCharScript.GetComponent<CharStatus> ();
		if (charStatus != null) {
			charStatus.StopStaminaCoroutine();
		}

		StatusManager.Instance.SetPlayerRemoveDebuff (Debuff.E_Debuff.CanX);
		StatusManager.Instance.SetFullPlayerStamina ();

		AudioManager.Instance.RemoveAllEffectBgm ();
		StatusManager.Instance.PlayerDebuffStop ();

		StartCoroutine (MovePlayerFadeInOutEvent(
			playerMoveCharScript, 
			delay,
			true,
			true,
			delegate{
				// Player control stays off through the cutscene and is turned back on only in the
				// callbacks below.
				playerMoveCharScript.enabled = false;

				if(cutSceneAfterMoveLevel) {

					// ENDING, ENDING2 and MAX get life and stamina refilled and two debuffs
					// removed before the cutscene.
					if(moveLevel >= E_SCENE_LEVEL.ENDING){
						StatusManager.Instance.SetFullPlayerLife();
						StatusManager.Instance.SetFullPlayerStamina();
						StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Blighted);
						StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Bleeding);
					}

					DialogueManager.Instance.CutScene(cutSceneID, () => {

						// 컷씬 -> 씬이동
						Instance.MoveScene(
							moveLevel,
							playerMoveCharScript.gameObject, 
							movePos,
							charDirectionX,
							Vector3.zero,
							null,
							() => {
								// Runs from LoadSyncLevel once the new level is set up. Debuffs
								// and control restart only for levels below ENDING.
								if(moveLevel < E_SCENE_LEVEL.ENDING){
									StatusManager.Instance.PlayerDebuffStart ();
									if(playerMoveCharScript != null) {
										playerMoveCharScript.enabled = true;
									}
								}
							}
						);
					});

				} else {

					// With no level change, the optional mesh renderer is shown after the
					// cutscene, and the UI, UI camera, effect sounds and control come back in
					// place.
					DialogueManager.Instance.CutScene(cutSceneID, () => {

						if(meshRenderer != null){
							meshRenderer.enabled = true;
						}

						playerMoveCharScript.enabled = true;
						UiManager.Instance.SetUiNotOpenMode (false);
						UiManager.Instance.SetAllActive (true);
						Instance.UiCameraActive(true);

						AudioManager.Instance.PlayAllEffectBgm ();

						if(moveLevel < E_SCENE_LEVEL.ENDING){
							StatusManager.Instance.PlayerDebuffStart ();
						}
					});
				}

			}));
	}

	/// <summary>
	/// Watchdog started by MovePlayerFadeInOutEvent at the start of its restore phase. After 3
	/// seconds, if charStateReturnStap is below 4, it redoes the steps the fade has not reached,
	/// then restores collision, keys, map check and environment as the fade's end would. Example:
	/// stuck at stage 1 waiting for follow mode, it turns the overlay off, clears the alpha and
	/// re-enables control.
	/// </summary>
	private IEnumerator CharStateReturn(MoveChar moveChar)
	{
		yield return new WaitForSeconds (3.0f);

		// A move to a menu or ending level has destroyed the player; nothing is left to restore.
		if (moveChar == null) {
			yield break;
		}

		CharControl charControl = moveChar.GetComponent<CharControl> ();

		if (charStateReturnStap < 4) {
			if (charStateReturnStap < 1) {
				Debug.LogWarning ("Force StateReturn start OK");
				moveChar.SetCollisionGroupActive (false);
			}

			if (charStateReturnStap < 2) {
				moveChar.SetCameraBlackActive (false);
			}

			if (charStateReturnStap < 3) {
				Camera2DFollow.Instance.GetBlackWindowMaterial ().color = new Color (0, 0, 0, 0.0f);
			}

			moveChar.SetCollisionGroupActive (true);
			moveChar.SetDontDownKeyForEvent (false);

			if (charControl != null) {
				MapCheckManager mapCheckManager = charControl.GetMapCheckManager ();
				if (mapCheckManager != null) {
					mapCheckManager.SetActive (true);

					if (mapCheckManager.IsMonsterAccessBan ()) {
						AudioManager.Instance.SetMonsterAppearSoundFadeOut (2.0f);
					}

				} else {
					Utility.LogError ("mapCheckManager Null");
				}
			}

			moveChar.InitEnviroment ();
		}
	}

	/// <summary>
	/// Runs MoveEvent as a coroutine on this component.
	/// </summary>
	public void MoveEventStart(float delay, bool cameraStop, EventNavigator eventNavi)
    {
        StartCoroutine (MoveEvent (delay, cameraStop, eventNavi));
	}

	/// <summary>
	/// Fades out and teleports the player to eventNavi.moveTarget, using Y and Z offsets from
	/// player settings, without a level change. UI opening is blocked for the whole fade. If the
	/// player or target is missing, an error is logged and nothing moves.
	/// </summary>
	private IEnumerator MoveEvent(float delay, bool cameraStop, EventNavigator eventNavi)
	{
		MoveChar playerMoveChar = MoveChar.FindPlayer();
		Transform tmPlayer = null;

		if(playerMoveChar != null) {
			tmPlayer = playerMoveChar.transform;
		}
		
		if(tmPlayer == null) {
			Utility.LogError ("player Not Found targetName : " + eventNavi.gameObject.name);

		} else if(eventNavi.moveTarget == null) {
			Utility.LogError ("moveEvent moveTarget Not Found targetName : " + eventNavi.gameObject.name);

		} else {
			UiManager.Instance.SetUiNotOpenMode (true);

			Vector3 newPos = Vector3.zero;

			// Yielding the nested coroutine waits for the whole fade, restore phase included,
			// before the height check below.
			yield return StartCoroutine (
				MovePlayerFadeInOutEvent(playerMoveChar, delay, cameraStop, false, 
					delegate {
		        	if (tmPlayer == null){
						return;
					}
		        	
					if (eventNavi.moveTarget == null){
						return ;
					}

					newPos = new Vector3(eventNavi.moveTarget.transform.position.x, 
						eventNavi.moveTarget.transform.position.y  + SettingManager.PlayerInstance().basePositionYforMap, 
						eventNavi.moveTarget.transform.position.z  + SettingManager.PlayerInstance().basePositionZforMap);
		        	
		        	tmPlayer.position = newPos;
				}));

			//for Error Player Y Position Error
			if(tmPlayer.position.y < newPos.y - 1.0f){
				Debug.LogWarning("Player Y Error");
				ResetPosPlayerForTile();
			}
			
			UiManager.Instance.SetUiNotOpenMode (false);
		}

		yield return 0;
	}

	/// <summary>
	/// Moves the first MoveChar found to the closest TileManager, using the same Y and Z map
	/// offsets. The distance starts at 10000, so tiles that far or farther are never chosen, and in
	/// that case nothing moves. Example: tiles at distances 7 and 3 pick the second.
	/// </summary>
	public static void ResetPosPlayerForTile(){
		MoveChar moveChar = FindObjectOfType<MoveChar>();
		
		if(moveChar == null){
			return ;
		}

		// Tile Manager Alway Enable
		TileManager nearTile = null;
		TileManager[] tileManagers = FindObjectsOfType<TileManager>();

		if(tileManagers == null || tileManagers.Length < 1){
			return ;
		}

		float dis = 10000;
		float curDis = 10000;

		// Find Near Tile
		for (int i = 0; i < tileManagers.Length; i++) {

			dis = Vector3.Distance( moveChar.transform.position, tileManagers[i].transform.position );
			dis = Mathf.Abs(dis);
			
			if( curDis > dis ){
				nearTile = tileManagers[i];
				curDis = dis;
			}
		}

		if(nearTile == null){
			return ;
		}

		// Move
		moveChar.transform.position = new Vector3(
			nearTile.transform.position.x, 
			nearTile.transform.position.y  + SettingManager.PlayerInstance().basePositionYforMap, 
			nearTile.transform.position.z  + SettingManager.PlayerInstance().basePositionZforMap);

		// Debug
		MapManager mapManager = nearTile.transform.GetComponentInParent<MapManager>();

		if(mapManager != null){
			Utility.Log(
				string.Format("MovePos {0} : {1}",
					mapManager.gameObject.name,
					nearTile.gameObject.name)
				);
		}
	}

	/// <summary>
	/// Fade-to-black wrapper around func. The overlay fades in over half of delaySeconds in 25
	/// steps, holds for delaySeconds, runs func, then fades out the same way. Example: delaySeconds
	/// 2 gives 25 waits of 0.04s, a 2 second hold, and the same 1 second fade back. Keys are locked
	/// and unbeatable mode is turned on at the start.
	/// </summary>
	public IEnumerator MovePlayerFadeInOutEvent(MoveChar moveChar, float delaySeconds, 
		bool cameraStop, bool sceneMove, MoveChar.NavigatorFunc func)
	{

		// Stops the watchdog from an earlier fade so its 3 second timer cannot fire during this
		// one. This works because the watchdog is started by name.
		StopCoroutine ("CharStateReturn");

		moveChar.SetDontDownKeyForEvent (true);

		CharStatus charStatus = moveChar.GetComponent<CharStatus> ();
		CharControl charControl = moveChar.GetComponent<CharControl> ();

		if (charStatus != null) {
			charStatus.SetUnbeatableMode (true);
		}

		// The stair sound is best effort: a UnityException is logged and the fade continues.
		try {
			AudioSource audioSource = moveChar.GetComponent<AudioSource>();

			if (charControl.audioStair != null && audioSource != null) {
				AudioSourceUtil.PlayFx(ref audioSource, ref charControl.audioStair, false);
			}

		} catch (UnityException e) {
			Debug.LogError(e);
		}

		Material fadeMa = Camera2DFollow.Instance.GetBlackWindowMaterial ();

		float colorValueDefault = (1.0f / 255.0f);

		float delayHalfTime = delaySeconds * 0.5f;//컷씬 이벤트 시간 

		float waitSecondForEventTime = delayHalfTime / 25;

		// Each step changes alpha by 10/255. Twenty-five steps add 250/255, so the alpha < 1 guard
		// never trims, and the fade-out's 25 steps bring alpha back to about 0.
		float changeValue = colorValueDefault * 10;

		moveChar.SetCameraBlackActive (true);
		fadeMa.color = new Color (0, 0, 0, colorValueDefault * 0.0f);

		for (int i = 0; i < 25; i++) {

			yield return new WaitForSeconds (waitSecondForEventTime);

			if (fadeMa.color.a < 1.0f)
				fadeMa.color = new Color (0, 0, 0, fadeMa.color.a + changeValue);
		}

		moveChar.OnCameraShakeForMonster (false);
		yield return new WaitForSeconds (delaySeconds);

		if (sceneMove) {
			moveChar.SetCameraBlackActive (false);
		}

		if (func != null) {
			func ();
		}

		if (Camera2DFollow.Instance != null & cameraStop == true) {
			Camera2DFollow.Instance.ShowInitPosition ();
		}

		// Char State
		// 1. X 컨트롤 
		// 2. 카메라 컨트롤
		// 3. 카메라 밝기 
		// 4. 초기화 
		charStateReturnStap = 0;
		// Each later assignment records the next completed step, so the watchdog knows which steps
		// to redo if this coroutine stalls.
		StartCoroutine ("CharStateReturn", moveChar);
		yield return new WaitForSeconds (0.1f);
		charStateReturnStap = 1;
		moveChar.SetCollisionGroupActive (false);

		bool isFollowEventEnd = false;
		// Polls with no timeout until the camera leaves follow mode. If it never does, the
		// watchdog restores the player after 3 seconds while this loop keeps polling.
		while (isFollowEventEnd == false) {
			yield return new WaitForSeconds (0.01f);

			if(Camera2DFollow.Instance.m_isFollowMode == false ){
				isFollowEventEnd = true;
			}
		}

		charStateReturnStap = 2;

		for (int i = 25; i > 0; i--) {
			yield return new WaitForSeconds (waitSecondForEventTime);

			fadeMa.color = new Color (0, 0, 0, fadeMa.color.a - changeValue);
		}

		charStateReturnStap = 3;
		yield return new WaitForSeconds (0.01f);
		charStateReturnStap = 4;

		// CharState
		//1. 카메라 밝기  
		moveChar.SetCameraBlackActive (false);

		//3. X 컨트롤 

		moveChar.SetCollisionGroupActive (true);
		moveChar.SetDontDownKeyForEvent (false);

		if (charControl != null) {
			MapCheckManager mapCheckManager = charControl.GetMapCheckManager ();
			if (mapCheckManager != null) {
				mapCheckManager.SetActive (true);

				if (mapCheckManager.IsMonsterAccessBan ()) {
					AudioManager.Instance.SetMonsterAppearSoundFadeOut (2.0f);
				}
			
			} else {
				Utility.LogError ("mapCheckManager Null");
			}
		}

		moveChar.InitEnviroment ();
	}
}
