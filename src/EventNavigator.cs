/*
 * Turns a trigger zone into an interactive map event that the player uses on contact or with a
 * key. When the player's collider enters, the zone fades its marker in, binds one handler chosen
 * by eventNaviType, wraps it with sound and cleanup steps, and either fires it at once or hands
 * the resulting NaviEvent to the player's MoveChar. Leaving the zone fades the marker out, stops
 * any active wheel minigame and flags the event as disabled; it is not removed. Doors and stairs
 * also attach themselves to non-player objects carrying ObjectEventNavi. The handlers call the
 * shared manager singletons for scenes, quests, items, dialogue, audio and UI.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EventNavigator : MonoBehaviour
{
	/// <summary>
	/// LEFT is -1, NONE 0 and RIGHT 1, so the value can act as a sign.
	/// </summary>
	public enum eDirection
	{
		LEFT = -1,
		NONE,
		RIGHT
	}

	/// <summary>
	/// Picks the handler bound in SetPlayerEnterEvent. NONE and MAX fall to the default handler,
	/// which only logs, and NONE also switches off the marker pulse. Unity stores enum fields by
	/// number, so a new member inserted mid-list would shift the values already saved in scenes.
	/// </summary>
	public enum eEventNaviType
	{
		NONE = 0,
		ENTER_DOOR = 1,
		HIDE_MOVE_CABINET,
		EXIT_DOOR,
		DIALOGUE,
		SWITCH,
		BUY,
		SWITCH_SAVE,
		ITEM,
		MOVE_SCENE,
		STAIRS_UP,
		STAIRS_DOWN,
		CUT_SCENE,
		MOVE_MONSTER,
		BGM_PLAY,
		UNLOCK,
		VENDING_MACHINE_A,
		VENDING_MACHINE_B,
		SET_MONSTER_BAN_AREA,
		MOVE_ANI_OBJECT,
		QUESTCONTROL_FOR_QUEST,
		DEBUFF,
		LIFE_ADD,
		MAX
	}

	/// <summary>
	/// Mapped by GetFadeMoveDelay to 2, 0.5 and 0.1 seconds for SLOW, MIDDLE and FAST.
	/// </summary>
	public enum eMoveFadeDelay
	{
		SLOW,
		MIDDLE,
		FAST
	}

	/// <summary>
	/// Turned into eventKeyCode by SetKeyCode in Awake; NONE gives KeyCode.None.
	/// </summary>
	public enum eUseKeyType
	{
		NONE,
		W,
		S,
		E
	}

	public EventNavigator.eEventNaviType eventNaviType = EventNavigator.eEventNaviType.EXIT_DOOR;

	/// <summary>
	/// Copied into NaviEvent.level each time SetEvent builds a record.
	/// </summary>
	public int eventLevel;

	public GameObject moveStartTarget;

	public GameObject moveTarget;

	public string[] dialogueTextIds;

	public string itemID = string.Empty;

	public int getCount = 1;

	public string cutSceneID = string.Empty;

	public string clearQuestID = string.Empty;

	public string clearQuestID2 = string.Empty;

	public string destroyCheckQuestID = string.Empty;

	/// <summary>
	/// When true, SetEvent fires the handler on entry without waiting for a key press.
	/// </summary>
	public bool noneKeyEnter;

	public bool cutSceneAfterMoveLevel;

	public float startDelay;

	public float endDelay;

	public bool isEndDestroy;

	public bool isPlayerDontInputKey;

	public bool isPlayerInActive;

	public bool isFollowCamera;

	public bool isPlayerMoveTargetTile;

	/// <summary>
	/// Added to the player's z when the spawned NPC is placed; with the default 10 and the player
	/// at z 0 the NPC sits at z 10.
	/// </summary>
	public float addPositionZ = 10f;

	public MonSpawn.E_NpcSpawnType createObjectType;

	public string[] questIdArray;

	public int questArrayMax = 1;

	public int typeLevel;

	public EventNavigator.eDirection charDirection = EventNavigator.eDirection.NONE;

	public float charDirectionX;

	/// <summary>
	/// Set to activeObjs_StartActive by InitActiveObject and flipped one by one by SetSwitchUnlock.
	/// </summary>
	public GameObject[] active_Objects;

	/// <summary>
	/// Kept opposite to active_Objects at start, so one switch flip swaps which group is shown.
	/// </summary>
	public GameObject[] reverseActive_Objects;

	public AudioClip eventSoundClip;

	public AudioSource audioSource;

	public bool activeObjs_StartActive = true;

	public MapManager mapManager;

	public bool IsMonsterBan;

	public string activeEventId;

	/// <summary>
	/// Toggled together with this object by ActiveEvent, even when this object is already in the
	/// asked state.
	/// </summary>
	public GameObject[] activeEventChild;

	public string desNavi;

	private const float fadeSpeedFast = 0.1f;

	private const float fadeSpeedMiddle = 0.5f;

	private const float fadeSpeedSlow = 2f;

	public EventNavigator.eMoveFadeDelay moveFadeDelay = EventNavigator.eMoveFadeDelay.MIDDLE;

	public SceneManagerComa.E_SCENE_LEVEL moveLevel = SceneManagerComa.E_SCENE_LEVEL.NONE;

	public SceneManagerComa.E_TARGET_POSITION movePos = SceneManagerComa.E_TARGET_POSITION.NONE;

	/// <summary>
	/// The default is replaced in Awake by the real local scale; the pulse swaps between this and
	/// activeScale.
	/// </summary>
	private Vector3 originalScale = new Vector3(15f, 7.5f, 1f);

	private Vector3 activeScale = new Vector3(16f, 8.5f, 1f);

	/// <summary>
	/// True while ActiveEventCoroutine pulses; stops a second start and tells the loop when to end.
	/// </summary>
	private bool isActiveEventPlaying;

	public Debuff.E_Debuff debuffType;

	public int lifeAddValue;

	public bool isEndInActive;

	public bool isViewEffectScreen;

	public bool isCameraShake;

	public bool isEndFadeEvent;

	public bool isCustomSlotSpeed;

	public float wheelPlusValue = 0.03f;

	public float wheelMinusValue = -0.001f;

	public EventNavigator.eUseKeyType useKeyType = EventNavigator.eUseKeyType.W;

	/// <summary>
	/// The record built on the most recent player entry; each entry makes a new one.
	/// </summary>
	private MoveChar.NaviEvent naviEvent;

	public KeyCode eventKeyCode;

	private Material eventNaviMaterial;

	/// <summary>
	/// Cached on player entry and kept after exit, so handlers and OnDisable can still reach the
	/// player.
	/// </summary>
	private MoveChar playerMoveCharScript;

	private Transform tmPlayer;

	public bool deleteOnly;

	/// <summary>
	/// Makes the marker's material fully transparent so it only shows after FadeIn. Reading
	/// Renderer.material gives this object its own material copy, so fading one marker leaves
	/// others alone. When this object has no renderer, the first child's renderer is used.
	/// </summary>
	private void Awake()
	{
		if (this.eventNaviMaterial == null)
		{
			Renderer renderer = base.gameObject.GetComponent<Renderer>();
			if (renderer == null)
			{
				if (base.gameObject.transform.childCount > 0)
				{
					Utility.LogError("RenderNull FindRender :" + base.gameObject.name);
					renderer = base.gameObject.transform.GetChild(0).GetComponent<Renderer>();
				}
			}
			if (renderer != null)
			{
				this.eventNaviMaterial = renderer.material;
				this.eventNaviMaterial.color = new Color(1f, 1f, 1f, 0f);
			}
		}
		BoxCollider boxCollider = base.GetComponent<BoxCollider>();
		if (boxCollider == null)
		{
			boxCollider = base.gameObject.AddComponent<BoxCollider>();
		}
		// The deep z size of 150 lets the trigger catch colliders at any depth. The centre is
		// moved back by half of the configured navi z offset.
		boxCollider.size = new Vector3(1f, 1f, 150f);
		boxCollider.center = new Vector3(0f, 0f, -SettingManager.EtcObjectInstance().NaviLocalPositionZ * 0.5f);
		boxCollider.isTrigger = true;
		this.originalScale = base.transform.localScale;
		// Grows x and y by one unit: a 15 x 7.5 marker pulses to 16 x 8.5.
		this.activeScale = new Vector3(this.originalScale.x + 1f, this.originalScale.y + 1f, this.originalScale.z);
		this.audioSource = base.gameObject.GetComponent<AudioSource>();
		// Only adds an AudioSource when none was found.
		AudioSourceUtil.AddComponentAudioSource(ref this.audioSource, base.gameObject, false);
		this.InitActiveObject();
		this.SetKeyCode();
	}

	public void Show()
	{
		this.ActiveEvent(true);
	}

	public void Hide()
	{
		this.ActiveEvent(false);
	}

	/// <summary>
	/// The GameObject and the collider are switched only when the state changes. naviIsDiable is
	/// kept opposite to active, so a hidden zone's event stays registered but flagged off.
	/// </summary>
	private void ActiveEvent(bool active)
	{
		if (base.gameObject != null && base.gameObject.activeSelf != active)
		{
			base.gameObject.SetActive(active);
			if (this.naviEvent != null)
			{
				this.naviEvent.naviIsDiable = !active;
			}
			this.SetEventEnable(active);
		}
		if (this.activeEventChild != null)
		{
			for (int i = 0; i < this.activeEventChild.Length; i++)
			{
				if (this.activeEventChild[i] == null)
				{
					Utility.LogError("ActiveEventChild Null Object = " + base.gameObject.name);
				}
				else
				{
					this.activeEventChild[i].gameObject.SetActive(active);
				}
			}
		}
	}

	/// <summary>
	/// Sets every entry in active_Objects to activeObjs_StartActive and every entry in
	/// reverseActive_Objects to the opposite value. Null entries are logged and skipped.
	/// </summary>
	public void InitActiveObject()
	{
		if (this.active_Objects != null)
		{
			foreach (GameObject activeObject in this.active_Objects)
			{
				if (activeObject != null)
				{
					activeObject.SetActive(this.activeObjs_StartActive);
				}
				else
				{
					Utility.LogError("Null activeChild Object :" + base.gameObject.name);
				}
			}
		}
		if (this.reverseActive_Objects != null)
		{
			foreach (GameObject reverseObject in this.reverseActive_Objects)
			{
				if (reverseObject != null)
				{
					reverseObject.SetActive(!this.activeObjs_StartActive);
				}
				else
				{
					Utility.LogError("Null Object :" + base.gameObject.name);
				}
			}
		}
	}

	/// <summary>
	/// Runs in Awake, so any eventKeyCode set in the inspector is overwritten by the key that
	/// matches useKeyType.
	/// </summary>
	public void SetKeyCode()
	{
		if (this.useKeyType.Equals(EventNavigator.eUseKeyType.S))
		{
			this.eventKeyCode = KeyCode.S;
			return;
		}
		if (this.useKeyType.Equals(EventNavigator.eUseKeyType.W))
		{
			this.eventKeyCode = KeyCode.W;
			return;
		}
		if (this.useKeyType.Equals(EventNavigator.eUseKeyType.E))
		{
			this.eventKeyCode = KeyCode.E;
			return;
		}
		if (this.useKeyType.Equals(EventNavigator.eUseKeyType.NONE))
		{
			this.eventKeyCode = KeyCode.None;
		}
	}

	/// <summary>
	/// Door and stair types are the only ones that attach to non-player objects through
	/// ObjectEventNavi.
	/// </summary>
	private bool IsObjectMoveEventType()
	{
		return this.eventNaviType == EventNavigator.eEventNaviType.ENTER_DOOR || this.eventNaviType == EventNavigator.eEventNaviType.EXIT_DOOR || this.eventNaviType == EventNavigator.eEventNaviType.STAIRS_UP || this.eventNaviType == EventNavigator.eEventNaviType.STAIRS_DOWN;
	}

	/// <summary>
	/// Only fills an empty slot, so an object that overlaps two doors keeps the first one it
	/// entered.
	/// </summary>
	private void AddObjectNaviEvent(Collider other)
	{
		if (this.IsObjectMoveEventType())
		{
			ObjectEventNavi objectEventNavi = null;
			objectEventNavi = other.GetComponent<ObjectEventNavi>();
			if (objectEventNavi != null && objectEventNavi.IsNullEventNavi())
			{
				objectEventNavi.SetEventNavi(this);
			}
		}
	}

	/// <summary>
	/// Clears whatever navigator the object holds, even one that another zone set.
	/// </summary>
	private void RemoveObjectNaviEvent(Collider other)
	{
		if (this.IsObjectMoveEventType())
		{
			ObjectEventNavi objectEventNavi = null;
			objectEventNavi = other.GetComponent<ObjectEventNavi>();
			if (objectEventNavi != null && !objectEventNavi.IsNullEventNavi())
			{
				objectEventNavi.SetEventNavi(null);
			}
		}
	}

	/// <summary>
	/// Only colliders tagged Player get past the first check. An ITEM zone also needs IsFlashOn to
	/// return true, so with the light off entry does nothing and the marker stays hidden.
	/// </summary>
	private void SetPlayerEnterEvent(Collider other)
	{
		if (other.tag != "Player")
		{
			return;
		}
		this.playerMoveCharScript = other.transform.GetComponent<MoveChar>();
		if (this.playerMoveCharScript == null)
		{
			return;
		}
		if (EventNavigator.eEventNaviType.ITEM == this.eventNaviType && !this.playerMoveCharScript.IsFlashOn())
		{
			return;
		}
		this.FadeInEvent();
		Utility.Log("Event Add");
		this.tmPlayer = this.playerMoveCharScript.transform;
		switch (this.eventNaviType)
		{
		// Covers NONE, MAX and any unlisted value with a handler that only logs.
		default:
			this.SetEvent(delegate()
			{
				Debug.Log("None Event");
			});
			break;
		case EventNavigator.eEventNaviType.ENTER_DOOR:
			this.SetEvent(new MoveChar.NavigatorFunc(this.OnEventFrontMove));
			break;
		case EventNavigator.eEventNaviType.HIDE_MOVE_CABINET:
			this.SetEvent(new MoveChar.NavigatorFunc(this.HideCabinetEvent));
			break;
		case EventNavigator.eEventNaviType.EXIT_DOOR:
			this.SetEvent(new MoveChar.NavigatorFunc(this.OnEventBackMove));
			break;
		case EventNavigator.eEventNaviType.DIALOGUE:
			this.SetEvent(new MoveChar.NavigatorFunc(this.OnEventDialogue));
			break;
		case EventNavigator.eEventNaviType.SWITCH:
			this.SetEvent(new MoveChar.NavigatorFunc(this.SetSwitchUnlock));
			break;
		case EventNavigator.eEventNaviType.BUY:
			this.SetEvent(delegate()
			{
				Debug.Log(EventNavigator.eEventNaviType.BUY);
			});
			break;
		case EventNavigator.eEventNaviType.SWITCH_SAVE:
			this.SetEvent(new MoveChar.NavigatorFunc(this.SaveUiOn));
			break;
		case EventNavigator.eEventNaviType.ITEM:
			this.SetEvent(new MoveChar.NavigatorFunc(this.GetItemEvent));
			break;
		case EventNavigator.eEventNaviType.MOVE_SCENE:
			this.SetEvent(new MoveChar.NavigatorFunc(this.OnEventMoveScene));
			break;
		// Both stair directions share one handler; the direction comes from the data passed
		// through this navigator.
		case EventNavigator.eEventNaviType.STAIRS_UP:
		case EventNavigator.eEventNaviType.STAIRS_DOWN:
			this.SetEvent(new MoveChar.NavigatorFunc(this.OnEventStairMove));
			break;
		case EventNavigator.eEventNaviType.CUT_SCENE:
			this.SetEvent(new MoveChar.NavigatorFunc(this.OnEventCutScene));
			break;
		case EventNavigator.eEventNaviType.MOVE_MONSTER:
			this.SetEvent(new MoveChar.NavigatorFunc(this.SetMoveMonster));
			break;
		case EventNavigator.eEventNaviType.BGM_PLAY:
			this.SetEvent(new MoveChar.NavigatorFunc(this.SetBGM));
			break;
		case EventNavigator.eEventNaviType.UNLOCK:
			this.SetEvent(new MoveChar.NavigatorFunc(this.SetUnlockEvent));
			break;
		case EventNavigator.eEventNaviType.VENDING_MACHINE_A:
			this.SetEvent(new MoveChar.NavigatorFunc(this.VendingMachineOn_A));
			break;
		case EventNavigator.eEventNaviType.VENDING_MACHINE_B:
			this.SetEvent(new MoveChar.NavigatorFunc(this.VendingMachineOn_B));
			break;
		case EventNavigator.eEventNaviType.SET_MONSTER_BAN_AREA:
			this.SetEvent(new MoveChar.NavigatorFunc(this.SetMonsterBanArea));
			break;
		case EventNavigator.eEventNaviType.MOVE_ANI_OBJECT:
			this.SetEvent(new MoveChar.NavigatorFunc(this.MoveAniObject));
			break;
		case EventNavigator.eEventNaviType.QUESTCONTROL_FOR_QUEST:
			this.SetEvent(new MoveChar.NavigatorFunc(this.QuestControlForQuestEvent));
			break;
		case EventNavigator.eEventNaviType.DEBUFF:
			this.SetEvent(new MoveChar.NavigatorFunc(this.SetDebuffEvent));
			break;
		case EventNavigator.eEventNaviType.LIFE_ADD:
			this.SetEvent(new MoveChar.NavigatorFunc(this.SetLifeAddEvent));
			break;
		}
	}

	/// <summary>
	/// Counts how many comma-separated ids in clearQuestID are already cleared, then clears the
	/// quest at that count in questIdArray. Example: ids "a,b,c" with two cleared gives clearedCount
	/// 2 and index 1. If questIdArray has 3 entries, questIdArray[1] is cleared. If clearedCount is
	/// at least the array length, the last entry is cleared. If none are cleared, clearQuestID2 is
	/// cleared instead, when set.
	/// </summary>
	private void QuestControlForQuestEvent()
	{
		if (this.questIdArray == null || this.questIdArray.Length == 0)
		{
			return;
		}
		if (string.IsNullOrEmpty(this.clearQuestID))
		{
			return;
		}
		// Ids are not trimmed, so in "a, b" the second id is " b" with its leading space.
		string[] clearQuestIds = this.clearQuestID.Split(new char[]
		{
			','
		});
		if (clearQuestIds == null)
		{
			return;
		}
		int clearedCount = 0;
		for (int i = 0; i < clearQuestIds.Length; i++)
		{
			if (QuestManager.Instance.IsClearQuest(clearQuestIds[i]))
			{
				clearedCount++;
			}
		}
		int questIndex = clearedCount - 1;
		if (questIndex < 0)
		{
			if (!string.IsNullOrEmpty(this.clearQuestID2))
			{
				QuestManager.Instance.ClearQuest(this.clearQuestID2);
			}
		}
		else if (clearedCount < this.questIdArray.Length)
		{
			QuestManager.Instance.ClearQuest(this.questIdArray[questIndex]);
		}
		else
		{
			QuestManager.Instance.ClearQuest(this.questIdArray[this.questIdArray.Length - 1]);
		}
	}

	private void SetDebuffEvent()
	{
		// None means the zone does nothing.
		if (this.debuffType == Debuff.E_Debuff.None)
		{
			return;
		}
		StatusManager.Instance.SetPlayerAddDebuff(this.debuffType);
		// The overlay is shown only when isViewEffectScreen is set; the shake also needs
		// isCameraShake, which OnCameraShake checks.
		if (this.isViewEffectScreen && this.playerMoveCharScript != null)
		{
			UiManager.Instance.OnDebuffEffectFullScreen(this.debuffType);
			this.OnCameraShake();
		}
	}

	private void SetLifeAddEvent()
	{
		// Zero skips everything. Any other value, negative included, is added and shows the damage
		// overlay when enabled.
		if (this.lifeAddValue == 0)
		{
			return;
		}
		StatusManager.Instance.AddPlayerLife(this.lifeAddValue);
		if (this.isViewEffectScreen && this.playerMoveCharScript != null)
		{
			UiManager.Instance.OnDamageEffectFullScreen();
			this.OnCameraShake();
		}
	}

	/// <summary>
	/// The shake component lives on this navigator's GameObject. It is added the first time and
	/// reused after that.
	/// </summary>
	private void OnCameraShake()
	{
		if (!this.isCameraShake)
		{
			return;
		}
		JCameraShake jcameraShake = base.gameObject.GetComponent<JCameraShake>();
		if (jcameraShake == null)
		{
			jcameraShake = base.gameObject.AddComponent<JCameraShake>();
		}
		if (null != jcameraShake)
		{
			jcameraShake.SetShake(JCameraShake.ShakeState.eDownShake);
		}
	}

	/// <summary>
	/// Builds a one-shot NPC walk from moveStartTarget to moveTarget. A spawn point and a way point
	/// group are created from prefabs under a shared "NpcWayGroup" object. That object is made
	/// under "Map" when it does not exist yet. MoveTotalCount of 1 gives a single pass. The
	/// coroutine then places and starts the NPC.
	/// </summary>
	private void MoveAniObject()
	{
		GameObject npcWayGroup = GameObject.Find("NpcWayGroup");
		if (npcWayGroup == null)
		{
			GameObject map = GameObject.Find("Map");
			npcWayGroup = new GameObject();
			npcWayGroup.name = "NpcWayGroup";
			npcWayGroup.transform.parent = map.transform;
		}
		GameObject goSpawnPoint = NGUITools.AddChild(npcWayGroup, Resources.Load("Prefab/Npc/Npc_SpawnPoint") as GameObject);
		GameObject goWayPointGroup = NGUITools.AddChild(npcWayGroup, Resources.Load("Prefab/Npc/Npc_WayPointGroup") as GameObject);
		if (goSpawnPoint == null)
		{
			return;
		}
		MonSpawn monSpawn = goSpawnPoint.GetComponent<MonSpawn>();
		if (monSpawn == null)
		{
			return;
		}
		MonWayPoint monWayPoint = goWayPointGroup.GetComponentInChildren<MonWayPoint>();
		if (monWayPoint == null)
		{
			return;
		}
		monSpawn.Tile = this.moveStartTarget;
		monSpawn.NPCType = (int)this.createObjectType;
		monSpawn.IsNPC = true;
		goWayPointGroup.GetComponent<MonWayPointGroup>().MoveTotalCount = 1;
		monWayPoint.Tile = this.moveTarget;
		// Input stays locked until the NPC finishes or this zone is found inactive at that point.
		if (this.isPlayerDontInputKey)
		{
			this.playerMoveCharScript.SetDontDownKeyForEvent(true);
		}
		base.StartCoroutine(this.MoveAniObejctCoroutine(goSpawnPoint, goWayPointGroup));
	}

	/// <summary>
	/// Runs after the NPC's walk ends. It clears clearQuestID2, unlocks input and can hand both
	/// spawned objects to a DestroyForQuestEvent watching destroyCheckQuestID. It may then move the
	/// player onto the NPC's place and facing, and give the camera and audio back to the player.
	/// noneKeyEnter is held false during the end delay and restored at the end.
	/// </summary>
	private IEnumerator MoveAniObjectEndEvent(GameObject goSpawnPoint, GameObject goWayPointGroup)
	{
		bool isSaveNoneKeyEnter = this.noneKeyEnter;
		if (this.noneKeyEnter)
		{
			this.noneKeyEnter = false;
		}
		yield return new WaitForSeconds(this.endDelay);
		if (!string.IsNullOrEmpty(this.clearQuestID2))
		{
			QuestManager.Instance.ClearQuest(this.clearQuestID2);
		}
		if (this.isPlayerDontInputKey)
		{
			this.playerMoveCharScript.SetDontDownKeyForEvent(false);
		}
		if (this.isEndDestroy)
		{
			GameObject destroyEventObject = new GameObject();
			// The destroy helper sits under this zone's parent, so it outlives this zone being
			// disabled.
			destroyEventObject.transform.parent = base.transform.parent;
			destroyEventObject.name = "DestroyEventNavi";
			DestroyForQuestEvent destroyForQuestEvent = destroyEventObject.AddComponent<DestroyForQuestEvent>();
			if (destroyForQuestEvent != null)
			{
				destroyForQuestEvent.SetDestroyQuestId(this.destroyCheckQuestID);
				destroyForQuestEvent.AddDestroyObject(goSpawnPoint);
				destroyForQuestEvent.AddDestroyObject(goWayPointGroup);
				destroyForQuestEvent.EventStart();
			}
			else
			{
				Utility.LogError("DestroyEvent Error Not Create DestroyScript");
			}
		}
		Transform child = goSpawnPoint.transform.GetChild(0);
		if (this.isPlayerMoveTargetTile && child != null)
		{
			// Only x and y are copied from the NPC; the player keeps its own depth.
			this.playerMoveCharScript.transform.position = new Vector3(child.position.x, child.position.y, this.playerMoveCharScript.transform.position.z);
			this.playerMoveCharScript.transform.localScale = new Vector3(child.localScale.x, this.playerMoveCharScript.transform.localScale.y, this.playerMoveCharScript.transform.localScale.z);
		}
		// The NPC's AudioListener is removed before the player is turned back on, so two listeners
		// are never active together.
		if (this.isPlayerInActive)
		{
			AudioListener npcListener = child.GetComponent<AudioListener>();
			if (npcListener != null)
			{
				UnityEngine.Object.Destroy(npcListener);
			}
			this.playerMoveCharScript.gameObject.SetActive(true);
		}
		if (this.isFollowCamera)
		{
			Camera2DFollow camera2DFollow = UnityEngine.Object.FindObjectOfType<Camera2DFollow>();
			if (camera2DFollow != null)
			{
				camera2DFollow.SetTarget(this.playerMoveCharScript.transform);
			}
		}
		this.noneKeyEnter = isSaveNoneKeyEnter;
		if (this.playerMoveCharScript != null)
		{
			this.playerMoveCharScript.UpdateActiveNaviEvent(false);
		}
		yield break;
	}

	/// <summary>
	/// The spawn point is turned on, then one frame passes so its NPC child exists before
	/// GetChild(0) reads it.
	/// </summary>
	private IEnumerator MoveAniObejctCoroutine(GameObject goSpawnPoint, GameObject goWayPointGroup)
	{
		goSpawnPoint.SetActive(true);
		yield return 0;
		GameObject goNpc = goSpawnPoint.transform.GetChild(0).gameObject;
		// Faces the NPC toward the target: start x 2 and target x 5 give 1, start x 5 and target x
		// 2 give -1.
		float npcDirection = (this.moveStartTarget.transform.position.x <= this.moveTarget.transform.position.x) ? 1f : -1f;
		goNpc.transform.localScale = new Vector3(npcDirection, goNpc.transform.localScale.y, goNpc.transform.localScale.z);
		MonControl monControl = goNpc.GetComponent<MonControl>();
		monControl.Init();
		monControl.NPCWayPointGroup = goWayPointGroup;
		goNpc.transform.position = new Vector3(goNpc.transform.position.x, goNpc.transform.position.y, this.playerMoveCharScript.transform.position.z + this.addPositionZ);
		if (this.isPlayerMoveTargetTile && goNpc != null)
		{
			goNpc.transform.position = new Vector3(goNpc.transform.position.x, this.playerMoveCharScript.transform.position.y, this.playerMoveCharScript.transform.position.z);
		}
		// The first callback clears clearQuestID. The second starts the end coroutine only while
		// this object is active, because Unity cannot run coroutines on an inactive object.
		// Otherwise it just unlocks input.
		monControl.InitMoveNpcEvent(delegate
		{
			if (!string.IsNullOrEmpty(this.clearQuestID))
			{
				QuestManager.Instance.ClearQuest(this.clearQuestID);
				if (this.playerMoveCharScript != null)
				{
					this.playerMoveCharScript.UpdateActiveNaviEvent(false);
				}
			}
		}, delegate
		{
			if (base.gameObject.activeSelf)
			{
				base.StartCoroutine(this.MoveAniObjectEndEvent(goSpawnPoint, goWayPointGroup));
			}
			else if (this.isPlayerDontInputKey)
			{
				this.playerMoveCharScript.SetDontDownKeyForEvent(false);
			}
		});
		if (this.isFollowCamera)
		{
			Camera2DFollow camera2DFollow = UnityEngine.Object.FindObjectOfType<Camera2DFollow>();
			if (camera2DFollow != null)
			{
				camera2DFollow.SetTarget(monControl.transform);
			}
		}
		// Hiding the player also hides its listener, so the NPC gets one to keep the scene
		// audible.
		if (this.isPlayerInActive)
		{
			this.playerMoveCharScript.gameObject.SetActive(false);
			goNpc.AddComponent<AudioListener>();
		}
		yield return new WaitForSeconds(this.startDelay);
		monControl.OnPatrol(0f);
		yield return 0;
		yield break;
	}

	/// <summary>
	/// Does nothing unless a MapManager is assigned in the inspector.
	/// </summary>
	private void SetMonsterBanArea()
	{
		if (this.mapManager == null)
		{
			return;
		}
		this.mapManager.SetMonsterBanArea(this.IsMonsterBan);
	}

	private void VendingMachineOn_A()
	{
		UiManager.Instance.VendingMachineOn_A();
	}

	private void VendingMachineOn_B()
	{
		UiManager.Instance.VendingMachineOn_B();
	}

	/// <summary>
	/// Passes true so the marker fades out on a normal exit.
	/// </summary>
	private void SetPlayerOutEvent(Collider other)
	{
		if (other.tag != "Player")
		{
			return;
		}
		this.OutEvent(true);
	}

	private void OnTriggerEnter(Collider other)
	{
		// Object attachment runs first, then the player check; one collider can be both.
		this.AddObjectNaviEvent(other);
		this.SetPlayerEnterEvent(other);
	}

	private void OnTriggerExit(Collider other)
	{
		this.RemoveObjectNaviEvent(other);
		this.SetPlayerOutEvent(other);
	}

	/// <summary>
	/// Runs only when the cached player still holds this zone's event. It passes false because
	/// disabling the object stops its coroutines, so a fade could not run.
	/// </summary>
	private void OnDisable()
	{
		if (this.playerMoveCharScript == null)
		{
			return;
		}
		if (!this.playerMoveCharScript.ContainsEvent(this.naviEvent))
		{
			return;
		}
		this.OutEvent(false);
	}

	/// <summary>
	/// ENTER_DOOR and HIDE_MOVE_CABINET map to W, EXIT_DOOR to S, BGM_PLAY to none, and every other
	/// type to E.
	/// </summary>
	private KeyCode GetKey(EventNavigator.eEventNaviType eventNaviType)
	{
		KeyCode result;
		switch (eventNaviType)
		{
		case EventNavigator.eEventNaviType.ENTER_DOOR:
		case EventNavigator.eEventNaviType.HIDE_MOVE_CABINET:
			result = KeyCode.W;
			break;
		case EventNavigator.eEventNaviType.EXIT_DOOR:
			result = KeyCode.S;
			break;
		case EventNavigator.eEventNaviType.BGM_PLAY:
			result = KeyCode.None;
			break;
		default:
			result = KeyCode.E;
			break;
		}
		return result;
	}

	private void SaveUiOn()
	{
		Utility.Log("SaveUi On");
		UiManager.Instance.SaveOn(this.clearQuestID);
	}

	private void HideCabinetEvent()
	{
		Utility.Log(EventNavigator.eEventNaviType.HIDE_MOVE_CABINET.ToString());
		if (this.playerMoveCharScript == null)
		{
			return;
		}
		base.StartCoroutine(this.CabinetEventCoroutine());
	}

	/// <summary>
	/// Input is locked and the hide sound plays first. Without a moveTarget the player hides in
	/// place; with one, the player is moved to that target.
	/// </summary>
	private IEnumerator CabinetEventCoroutine()
	{
		this.playerMoveCharScript.SetDontDownKeyForEvent(true);
		AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.HIDE_WOOD);
		if (this.moveTarget == null)
		{
			yield return base.StartCoroutine(this.PlayerHide());
		}
		else
		{
			yield return base.StartCoroutine(this.PlayerCabinetMove());
		}
		yield break;
	}

	/// <summary>
	/// The 0.4 second wait lets the hide sound start before the fade. After the move, the switch
	/// objects flip, input is unlocked and the parent cabinet's InEvent is turned off.
	/// </summary>
	private IEnumerator PlayerCabinetMove()
	{
		yield return new WaitForSeconds(0.4f);
		yield return base.StartCoroutine(this.MoveEvent(true));
		this.SetSwitchUnlock();
		this.playerMoveCharScript.SetDontDownKeyForEvent(false);
		CabinetManager cabi = base.transform.GetComponentInParent<CabinetManager>();
		if (cabi != null)
		{
			cabi.InEvent.SetActive(false);
		}
		yield break;
	}

	/// <summary>
	/// When HideModeOnOff returns false, the switch objects flip a second time 0.1 seconds later.
	/// That puts them back where they were before the first flip, and the cabinet's InEvent is
	/// turned off.
	/// </summary>
	private IEnumerator PlayerHide()
	{
		yield return new WaitForSeconds(0.4f);
		this.SetSwitchUnlock();
		if (!this.playerMoveCharScript.HideModeOnOff())
		{
			CabinetManager cabiMg = base.transform.GetComponentInParent<CabinetManager>();
			if (cabiMg != null)
			{
				yield return new WaitForSeconds(0.1f);
				this.SetSwitchUnlock();
				cabiMg.InEvent.SetActive(false);
			}
		}
		this.playerMoveCharScript.SetDontDownKeyForEvent(false);
		yield break;
	}

	/// <summary>
	/// A null eventSoundClip makes the zone stop the background music instead of playing a clip.
	/// </summary>
	private void SetBGM()
	{
		Utility.Log(EventNavigator.eEventNaviType.BGM_PLAY.ToString());
		if (this.eventSoundClip == null)
		{
			AudioManager.Instance.StopBGM();
		}
		else
		{
			AudioManager.Instance.Play2dBGM(this.eventSoundClip, 0UL);
		}
	}

	/// <summary>
	/// Hides the marker, puts the player in INTERACTION and locks input while the unlock wheel
	/// runs. On success the unlock text is shown, and closing it clears clearQuestID and restores
	/// movement. On failure the marker and movement come back at once and no quest is cleared. This
	/// object needs a MeshRenderer.
	/// </summary>
	private void SetUnlockEvent()
	{
		if (this.playerMoveCharScript == null)
		{
			Utility.LogError("Not Found MoveCharScript");
			return;
		}
		Utility.Log("Unlock EventStart");
		base.transform.GetComponent<MeshRenderer>().enabled = false;
		this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.INTERACTION);
		this.playerMoveCharScript.SetDontDownKeyForEvent(true);
		DialogueManager.Instance.ActiveWheel.UnLockEvent(ref this.audioSource, ref this.eventSoundClip, this.isCustomSlotSpeed, this.wheelPlusValue, this.wheelMinusValue, base.transform, delegate
		{
			if (this.playerMoveCharScript != null)
			{
				Utility.Log("EventSuccess");
				this.playerMoveCharScript.SetDontDownKeyForEvent(false);
				string text = DBRoader.Instance.GetText(SettingManager.StringDefineInstance.UnlockText);
				DialogueManager.Instance.ShowMessage(text, delegate
				{
					this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.SHOW_SYSTEM_TEXT);
				}, delegate
				{
					this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.MOVE);
					base.transform.GetComponent<MeshRenderer>().enabled = true;
					QuestManager.Instance.ClearQuest(this.clearQuestID);
					this.playerMoveCharScript.UpdateActiveNaviEvent(false);
				}, false);
			}
		}, delegate
		{
			base.transform.GetComponent<MeshRenderer>().enabled = true;
			if (this.playerMoveCharScript != null)
			{
				Utility.Log("EventFail");
				this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.MOVE);
				this.playerMoveCharScript.SetDontDownKeyForEvent(false);
			}
		});
	}

	private void GetItemEvent()
	{
		if (ItemManager.Instance == null)
		{
			Utility.LogError("Not Found ItemManager");
			return;
		}
		if (this.playerMoveCharScript == null)
		{
			Utility.LogError("Not Found MoveCharScript");
			return;
		}
		Utility.Log("Get Event Start : " + this.itemID + "/ count :" + this.getCount);
		// A full inventory only shows a message. The item is not taken and the zone stays usable.
		if (ItemManager.Instance.IsFullItem(this.itemID, this.getCount))
		{
			string itemName = ItemManager.Instance.GetItemName(this.itemID);
			string text = string.Format(DBRoader.Instance.GetText(SettingManager.StringDefineInstance.FullItemInven), itemName);
			DialogueManager.Instance.ShowMessage(text, delegate
			{
				this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.SHOW_SYSTEM_TEXT);
			}, delegate
			{
				this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.MOVE);
			}, false);
		}
		else
		{
			base.transform.GetComponent<MeshRenderer>().enabled = false;
			this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.INTERACTION);
			this.playerMoveCharScript.SetDontDownKeyForEvent(true);
			DialogueManager.Instance.ActiveWheel.SearchEvent(ref this.audioSource, ref this.eventSoundClip, this.isCustomSlotSpeed, this.wheelPlusValue, this.wheelMinusValue, base.transform, delegate
			{
				if (this.playerMoveCharScript != null)
				{
					Utility.Log("EventSuccess");
					// An empty itemID is a valid "found nothing" zone and shows the not-found
					// text. A note item gets its own text and anything else the generic get text.
					bool isNoItem = string.IsNullOrEmpty(this.itemID);
					bool isNote = !isNoItem && ItemManager.Instance.GetItemType(this.itemID, Item.E_ItemType.Note);
					bool isCoin = !isNoItem && ItemManager.Instance.GetItemType(this.itemID, Item.E_ItemType.Coin);
					string foundItemName = ItemManager.Instance.GetItemName(this.itemID);
					string message = string.Empty;
					if (isNoItem)
					{
						message = DBRoader.Instance.GetText(SettingManager.StringDefineInstance.ItemNotGetText);
					}
					else if (isNote)
					{
						message = string.Format(DBRoader.Instance.GetText(SettingManager.StringDefineInstance.ItemGetNoteText), foundItemName);
					}
					else
					{
						message = string.Format(DBRoader.Instance.GetText(SettingManager.StringDefineInstance.ItemGetText), foundItemName);
					}
					this.playerMoveCharScript.SetDontDownKeyForEvent(false);
					// The item is added when the message appears, and clearQuestID is cleared when
					// it closes.
					DialogueManager.Instance.ShowMessage(message, delegate
					{
						if (!isNoItem)
						{
							AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.ITEM_GET);
							ItemManager.Instance.AddItem(this.itemID, this.getCount);
							ItemManager.Instance.ResetItemViewInfo();
						}
						this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.SHOW_SYSTEM_TEXT);
					}, delegate
					{
						this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.MOVE);
						base.transform.GetComponent<MeshRenderer>().enabled = true;
						QuestManager.Instance.ClearQuest(this.clearQuestID);
						this.playerMoveCharScript.UpdateActiveNaviEvent(false);
					}, false);
					// Coins are added to the player status as well as to the inventory by AddItem
					// above.
					if (isCoin)
					{
						StatusManager.Instance.AddPlayerCoin(this.getCount);
					}
				}
			}, delegate
			{
				base.transform.GetComponent<MeshRenderer>().enabled = true;
				if (this.playerMoveCharScript != null)
				{
					Utility.Log("EventFail");
					this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.MOVE);
					this.playerMoveCharScript.SetDontDownKeyForEvent(false);
				}
			});
		}
	}

	/// <summary>
	/// Each object flips from its current state rather than being set. With activeObjs_StartActive
	/// true, the first call turns active_Objects off and reverseActive_Objects on, and a second
	/// call undoes it.
	/// </summary>
	private void SetSwitchUnlock()
	{
		Utility.Log(EventNavigator.eEventNaviType.SWITCH.ToString() + " NaviName :" + base.gameObject.name);
		foreach (GameObject activeObject in this.active_Objects)
		{
			if (activeObject == null)
			{
				continue;
			}
			activeObject.SetActive(!activeObject.activeSelf);
			Utility.Log(string.Concat(new object[]
			{
				"switch ",
				activeObject.name,
				"/active : ",
				activeObject.activeSelf
			}));
		}
		foreach (GameObject reverseObject in this.reverseActive_Objects)
		{
			if (reverseObject == null)
			{
				continue;
			}
			reverseObject.SetActive(!reverseObject.activeSelf);
			Utility.Log(string.Concat(new object[]
			{
				"switch ",
				reverseObject.name,
				"/active : ",
				reverseObject.activeSelf
			}));
		}
	}

	/// <summary>
	/// Uses the first object tagged Enemy. After a successful wheel it alarms that monster and
	/// plays the bell effect. Failure only restores the player.
	/// </summary>
	private void SetMoveMonster()
	{
		if (this.playerMoveCharScript == null)
		{
			Utility.LogError("Not Found MoveCharScript");
			return;
		}
		GameObject enemy = GameObject.FindWithTag("Enemy");
		if (enemy == null)
		{
			Utility.LogError("Not Found Enemy GameObject");
			return;
		}
		MonControl monControl = enemy.GetComponent<MonControl>();
		if (monControl == null)
		{
			Utility.LogError("Not Found MonControl");
			return;
		}
		Utility.Log("SetMoveMonster EventStart");
		base.transform.GetComponent<MeshRenderer>().enabled = false;
		this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.INTERACTION);
		this.playerMoveCharScript.SetDontDownKeyForEvent(true);
		DialogueManager.Instance.ActiveWheel.UnLockEvent(ref this.audioSource, ref this.eventSoundClip, this.isCustomSlotSpeed, this.wheelPlusValue, this.wheelMinusValue, base.transform, delegate
		{
			if (this.playerMoveCharScript != null)
			{
				Utility.Log("EventSuccess");
				monControl.OnAlarm();
				this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.MOVE);
				base.transform.GetComponent<MeshRenderer>().enabled = true;
				this.playerMoveCharScript.UpdateActiveNaviEvent(false);
				this.playerMoveCharScript.SetDontDownKeyForEvent(false);
				AudioManager.Instance.Play2dEffect("SchoolBell.mp3");
			}
		}, delegate
		{
			base.transform.GetComponent<MeshRenderer>().enabled = true;
			if (this.playerMoveCharScript != null)
			{
				Utility.Log("EventFail");
				this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.MOVE);
				this.playerMoveCharScript.SetDontDownKeyForEvent(false);
			}
		});
	}

	/// <summary>
	/// Builds the record the player's MoveChar keeps for this zone. The wrapper added to func runs
	/// after the handler. It plays eventSoundClip, only on the first use for DIALOGUE and never for
	/// BGM_PLAY or ITEM, whose handlers use the clip themselves. It then refreshes the player's
	/// events for every type except DIALOGUE and applies isEndInActive.
	/// </summary>
	private void SetEvent(MoveChar.NavigatorFunc func)
	{
		MoveChar.NaviEvent naviEvent = new MoveChar.NaviEvent();
		naviEvent.level = this.eventLevel;
		naviEvent.func = func;
		naviEvent.key = this.eventKeyCode;
		naviEvent.eventNaviType = this.eventNaviType;
		naviEvent.FirstShowEvent = true;
		naviEvent.noneKeyEnter = this.noneKeyEnter;
		naviEvent.naviIsDiable = false;
		naviEvent.eventNavigator = this;
		naviEvent.ActiveEnterFunc = new MoveChar.NavigatorFunc(this.ActiveEnterEvent);
		naviEvent.ActiveOutFunc = new MoveChar.NavigatorFunc(this.ActiveOutEvent);
		// The lambda reads the local naviEvent, so each record keeps its own FirstShowEvent even
		// after the field is replaced.
		naviEvent.func += delegate()
		{
			if (naviEvent.eventNaviType == EventNavigator.eEventNaviType.DIALOGUE)
			{
				if (naviEvent.FirstShowEvent)
				{
					AudioSourceUtil.PlayFx(ref this.audioSource, ref this.eventSoundClip, false);
				}
			}
			else if (naviEvent.eventNaviType != EventNavigator.eEventNaviType.BGM_PLAY && naviEvent.eventNaviType != EventNavigator.eEventNaviType.ITEM)
			{
				AudioSourceUtil.PlayFx(ref this.audioSource, ref this.eventSoundClip, false);
			}
			naviEvent.FirstShowEvent = false;
			if (naviEvent.eventNaviType != EventNavigator.eEventNaviType.DIALOGUE)
			{
				if (this.playerMoveCharScript != null)
				{
					this.playerMoveCharScript.UpdateActiveNaviEvent(false);
				}
				else if (base.gameObject.activeSelf)
				{
					Utility.LogError("Not Found playerMoveCharScript");
				}
			}
			this.EndInActive();
		};
		this.naviEvent = naviEvent;
		// Zones set to fire without a key fire here on entry. Movement types stop the player
		// first. DEBUFF and LIFE_ADD are never registered, so they can only fire by entry; other
		// types are still registered for later key use.
		if (this.noneKeyEnter)
		{
			if (this.IsNoneEnterStopMove(naviEvent))
			{
				this.playerMoveCharScript.StopMove();
			}
			naviEvent.func();
			if (naviEvent.eventNaviType == EventNavigator.eEventNaviType.DEBUFF || naviEvent.eventNaviType == EventNavigator.eEventNaviType.LIFE_ADD)
			{
				return;
			}
		}
		if (this.playerMoveCharScript != null)
		{
			this.playerMoveCharScript.AddNaviEvent(this.naviEvent);
		}
	}

	/// <summary>
	/// With isEndInActive set, the first use stops the pulse and turns off the collider. The zone
	/// cannot fire again until SetEventEnable(true) or Show runs.
	/// </summary>
	private void EndInActive()
	{
		if (this.isEndInActive)
		{
			this.ActiveOutEvent();
			this.SetEventEnable(false);
		}
	}

	public void SetEventEnable(bool isActive)
	{
		BoxCollider boxCollider = base.GetComponent<BoxCollider>();
		if (boxCollider != null)
		{
			boxCollider.enabled = isActive;
		}
	}

	/// <summary>
	/// Lists the types that freeze the player before a no-key entry fires them, so the player does
	/// not keep walking during the door, stair, scene, cabinet, dialogue or cut scene step.
	/// </summary>
	private bool IsNoneEnterStopMove(MoveChar.NaviEvent _naviEvent)
	{
		return _naviEvent != null && (_naviEvent.eventNaviType == EventNavigator.eEventNaviType.DIALOGUE || _naviEvent.eventNaviType == EventNavigator.eEventNaviType.CUT_SCENE || _naviEvent.eventNaviType == EventNavigator.eEventNaviType.ENTER_DOOR || _naviEvent.eventNaviType == EventNavigator.eEventNaviType.EXIT_DOOR || _naviEvent.eventNaviType == EventNavigator.eEventNaviType.HIDE_MOVE_CABINET || _naviEvent.eventNaviType == EventNavigator.eEventNaviType.MOVE_SCENE || _naviEvent.eventNaviType == EventNavigator.eEventNaviType.STAIRS_UP || _naviEvent.eventNaviType == EventNavigator.eEventNaviType.STAIRS_DOWN);
	}

	private bool IsNotActiveNaviEvent()
	{
		return this.eventNaviType == EventNavigator.eEventNaviType.NONE;
	}

	/// <summary>
	/// The coroutine is started by name so ActiveOutEvent can stop it by the same name.
	/// </summary>
	private void ActiveEnterEvent()
	{
		if (this.IsNotActiveNaviEvent())
		{
			return;
		}
		if (this.isActiveEventPlaying)
		{
			return;
		}
		this.isActiveEventPlaying = true;
		base.transform.localScale = this.originalScale;
		base.StartCoroutine("ActiveEventCoroutine");
	}

	/// <summary>
	/// Restores the original scale and the full collider size. Without this the marker could stop
	/// in its enlarged half-cycle.
	/// </summary>
	private void ActiveOutEvent()
	{
		if (this.IsNotActiveNaviEvent())
		{
			return;
		}
		if (!this.isActiveEventPlaying)
		{
			return;
		}
		this.isActiveEventPlaying = false;
		base.StopCoroutine("ActiveEventCoroutine");
		base.transform.localScale = this.originalScale;
		BoxCollider boxCollider = base.GetComponent<BoxCollider>();
		if (boxCollider != null)
		{
			boxCollider.size = new Vector3(1f, 1f, 150f);
		}
	}

	/// <summary>
	/// Every 0.2 seconds it swaps between the enlarged and original scale. The collider shrinks
	/// while the marker grows, so its world size stays about the same for the default scale: 16 x
	/// 0.93 is about 15 and 8.5 x 0.88 is about 7.5.
	/// </summary>
	private IEnumerator ActiveEventCoroutine()
	{
		BoxCollider boxCollider = base.GetComponent<BoxCollider>();
		while (this.isActiveEventPlaying)
		{
			base.transform.localScale = this.activeScale;
			boxCollider.size = new Vector3(0.93f, 0.88f, 150f);
			yield return new WaitForSeconds(0.2f);
			base.transform.localScale = this.originalScale;
			boxCollider.size = new Vector3(1f, 1f, 150f);
			yield return new WaitForSeconds(0.2f);
		}
		yield break;
	}

	private void OnEventMoveScene()
	{
		if (this.playerMoveCharScript == null)
		{
			Utility.LogError("Not Found playerMoveCharScript");
			return;
		}
		Utility.Log("Move Scene");
		MeshRenderer meshRenderer = base.gameObject.GetComponent<MeshRenderer>();
		if (meshRenderer != null)
		{
			meshRenderer.enabled = false;
		}
		float fadeMoveDelay = this.GetFadeMoveDelay();
		// The marker stays hidden afterward; the scene change takes the player away.
		SceneManagerComa.Instance.SceneMove(fadeMoveDelay, true, true, this.moveLevel, this.movePos, this.charDirectionX);
	}

	private void OnEventCutScene()
	{
		if (this.playerMoveCharScript == null)
		{
			Utility.LogError("Not Found playerMoveCharScript");
			return;
		}
		Utility.Log("Cut Scene");
		MeshRenderer meshRenderer = base.gameObject.GetComponent<MeshRenderer>();
		if (meshRenderer != null)
		{
			meshRenderer.enabled = false;
		}
		float fadeMoveDelay = this.GetFadeMoveDelay();
		SceneManagerComa.Instance.CutScentAfterSceneMove(fadeMoveDelay, true, true, this.moveLevel, this.movePos, this.charDirectionX, this.cutSceneAfterMoveLevel, this.cutSceneID, meshRenderer);
	}

	private void OnEventFrontMove()
	{
		Utility.Log("OnEventFrontMove");
		float fadeMoveDelay = this.GetFadeMoveDelay();
		// Front and back door moves pass true as the second argument; stairs pass false.
		SceneManagerComa.Instance.MoveEventStart(fadeMoveDelay, true, this);
	}

	private void OnEventStairMove()
	{
		Utility.Log("OnEventStairMove");
		// Stair use costs stamina before the move starts.
		this.playerMoveCharScript.OnReduceStairStamina();
		float fadeMoveDelay = this.GetFadeMoveDelay();
		SceneManagerComa.Instance.MoveEventStart(fadeMoveDelay, false, this);
	}

	private void OnEventBackMove()
	{
		Debug.Log("OnEventBackMove");
		float fadeMoveDelay = this.GetFadeMoveDelay();
		SceneManagerComa.Instance.MoveEventStart(fadeMoveDelay, true, this);
	}

	/// <summary>
	/// Blocks UI opening while the player fades and is placed on moveTarget. The player is offset
	/// by the configured base y and z for the map. The null checks run again inside the callback
	/// because the player or target may be gone by the time the fade reaches it. A missing player
	/// or target only logs, and the step still yields one frame.
	/// </summary>
	private IEnumerator MoveEvent(bool cameraStop)
	{
		if (this.tmPlayer == null)
		{
			Utility.LogError("player Not Found targetName : " + base.gameObject.name);
		}
		else if (this.moveTarget == null)
		{
			Utility.LogError("moveEvent moveTarget Not Found targetName : " + base.gameObject.name);
		}
		else
		{
			float fadeDelay = this.GetFadeMoveDelay();
			UiManager.Instance.SetUiNotOpenMode(true);
			yield return base.StartCoroutine(SceneManagerComa.Instance.MovePlayerFadeInOutEvent(this.playerMoveCharScript, fadeDelay, cameraStop, false, delegate
			{
				if (this.tmPlayer == null)
				{
					return;
				}
				if (this.moveTarget == null)
				{
					return;
				}
				this.tmPlayer.position = new Vector3(this.moveTarget.transform.position.x, this.moveTarget.transform.position.y + SettingManager.PlayerInstance().basePositionYforMap, this.moveTarget.transform.position.z + SettingManager.PlayerInstance().basePositionZforMap);
			}));
			UiManager.Instance.SetUiNotOpenMode(false);
		}
		yield return 0;
	}

	/// <summary>
	/// DIALOGUE keeps its record, since the wrapper skips the refresh for it, so each key press
	/// calls EventProcess again. The player stays in DIALOGUE while it returns true and goes back
	/// to MOVE on false.
	/// </summary>
	private void OnEventDialogue()
	{
		if (DialogueManager.Instance.EventProcess(this.dialogueTextIds, this.isEndFadeEvent))
		{
			Utility.Log("DIALOGUE MODE ON :" + this.dialogueTextIds);
			this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.DIALOGUE);
		}
		else
		{
			Utility.Log("DIALOGUE MODE OFF");
			this.playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.MOVE);
		}
	}

	private void OutEvent(bool isFadeEvent)
	{
		// Cabinet zones keep their marker on exit; other zones fade out only when asked.
		if (isFadeEvent && this.eventNaviType != EventNavigator.eEventNaviType.HIDE_MOVE_CABINET)
		{
			this.FadeOutEvent();
		}
		if (DialogueManager.Instance != null)
		{
			// Stops any wheel minigame, whichever zone started it, and leaves the event registered
			// but flagged off.
			DialogueManager.Instance.ActiveWheel.StopWheel();
		}
		if (this.naviEvent != null)
		{
			this.naviEvent.naviIsDiable = true;
		}
	}

	/// <summary>
	/// Stops the pulse and the opposite fade so only one coroutine changes the alpha.
	/// </summary>
	private void FadeInEvent()
	{
		this.ActiveOutEvent();
		base.StopCoroutine("FadeOut");
		base.StartCoroutine("FadeIn");
	}

	private void FadeOutEvent()
	{
		this.ActiveOutEvent();
		base.StopCoroutine("FadeIn");
		base.StartCoroutine("FadeOut");
	}

	/// <summary>
	/// MIDDLE's 0.5 seconds is also the fallback for any value outside the three named ones.
	/// </summary>
	private float GetFadeMoveDelay()
	{
		float result = EventNavigator.fadeSpeedMiddle;
		if (this.moveFadeDelay == EventNavigator.eMoveFadeDelay.FAST)
		{
			result = EventNavigator.fadeSpeedFast;
		}
		else if (this.moveFadeDelay == EventNavigator.eMoveFadeDelay.MIDDLE)
		{
			result = EventNavigator.fadeSpeedMiddle;
		}
		else if (this.moveFadeDelay == EventNavigator.eMoveFadeDelay.SLOW)
		{
			result = EventNavigator.fadeSpeedSlow;
		}
		return result;
	}

	private IEnumerator FadeIn()
	{
		if (this.eventNaviMaterial != null)
		{
			// Alpha rises by 0.5 every 0.1 seconds until it passes 1. From 0 that is 0.5, 1.0,
			// then 1.5, which ends the loop.
			while (this.eventNaviMaterial.color.a <= 1f)
			{
				yield return new WaitForSeconds(0.1f);
				this.eventNaviMaterial.color = new Color(1f, 1f, 1f, this.eventNaviMaterial.color.a + 0.5f);
			}
		}
		yield break;
	}

	private IEnumerator FadeOut()
	{
		if (this.eventNaviMaterial != null)
		{
			// Alpha drops by 0.8 every 0.1 seconds until it is below 0. From 1.5 that is 0.7, then
			// -0.1.
			while (this.eventNaviMaterial.color.a >= 0f)
			{
				yield return new WaitForSeconds(0.1f);
				this.eventNaviMaterial.color = new Color(1f, 1f, 1f, this.eventNaviMaterial.color.a - 0.8f);
			}
		}
		yield break;
	}
}
