/*
 * Drives a save or load slot screen. Show resets the selection, binds each slot object's
 * SaveDataUi and fills every slot from DataManager's stored data. Update then reads menu keys
 * every frame, skipping the first frame after Show. The interaction key loads an occupied slot,
 * saves straight into an empty one, or in save mode opens a yes/no overwrite prompt that takes
 * over key handling until it is confirmed or cancelled. Hide restores the player UI in save mode
 * and destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//==================================================
//[SaveUiManager]
//セーブ、ロードの選択画面を管理する
//==================================================
public class SaveUiManager : UiBase {

	/// <summary>
	/// In SAVE the player writes slots and can always quit with the back key; in LOAD only occupied
	/// slots react to enter.
	/// </summary>
	[Serializable]
	enum E_UiType {
		SAVE,
		LOAD
	};

	[SerializeField]
	GameObject[] goSaveDataArray; //セーブデータ一覧
	/// <summary>
	/// Built by Init in the same order as goSaveDataArray, so index i refers to the same slot in
	/// both; Init must run before any key or click handler touches it.
	/// </summary>
	List<SaveDataUi> saveDataUiList; //セーブデータのビュー制御
	[SerializeField]
	float selectScaleValue = 1.05f; //選択時のサイズ
	[SerializeField]
	float unselectScaleValue = 1.0f; //非選択時のサイズ

	[SerializeField]
	Transform tmSelectArrow; //上書き確認時の選択矢印

	[SerializeField]
	E_UiType eLoadUiType = E_UiType.LOAD;

	/// <summary>
	/// Also the slot index handed to DataManager's Save and Load.
	/// </summary>
	int selectBtnNum = 0; //選択中のボタン
	int prevSelectBtnNum = 0; //前回選択中だったボタン
	string saveEventId = string.Empty;
	Utility.EventFunc eventFunc;

	bool isOverwriteMode = false;

	/// <summary>
	/// Cleared by Show, so Update's first call only sets it and keys are read from the following
	/// frame, after ResetInputAxes has cleared held input.
	/// </summary>
	bool keyUpdateOn = false;

	public void SetSaveEventId( string _saveEventId ) {
		saveEventId = _saveEventId;
	}

	public override void Show() {
		Init();

		//セーブ画面ならプレイヤーのUI表示モードにする
		if( eLoadUiType == E_UiType.SAVE ) {
			UiManager.Instance.PlayerUIShowMode( true );
		}

		//入力リセット終了時からinput開始する
		Input.ResetInputAxes();
		keyUpdateOn = false;
	}

	void OnKeyUpdate() {
		keyUpdateOn = true;
	}

	public void SetEndEvent( Utility.EventFunc eventFunc ) {
		this.eventFunc = eventFunc;
	}

	public override void Hide() {
		if( eLoadUiType == E_UiType.SAVE ) {
			UiManager.Instance.PlayerUIShowMode( false );
			UiManager.Instance.SetUiNotOpenMode( false );
		}
		eventFunc = null;
		Destroy( this.gameObject );
	}
	//データセーブ
	void DataSave() {
		//セーブ時点でPlayerのHPが０だった場合
		if( StatusManager.Instance.GetPlayerCurLife() <= 0 ) {
			Utility.LogWarning( "Player Life 0 Not Save!!" );
			return;
		}

		AudioManager.Instance.Play2dEffect( AudioManager.E_FxSound.SAVE );
		DataManager.Instance.Save( selectBtnNum, saveEventId );
		// Reloads every slot so the slot just written shows its new title and time.
		ResetData();
	}


	void Update() {
		if( !keyUpdateOn ) {
			OnKeyUpdate();
			return;
		}
		KeyUpdate();
	}
		
	//決定ボタン
	void EnterSlot() {

		//ロードの場合
		if( eLoadUiType == E_UiType.LOAD ) {
			//選択中の場所が空だったら何もしない
			if( saveDataUiList[selectBtnNum].IsEmpty() ) {
				return;
			}
			//ロード終了
			DataManager.Instance.Load( selectBtnNum );
			Hide();
			UiManager.Instance.CurrentUiHide();
		} else if( eLoadUiType == E_UiType.SAVE ) {
			//選択中の場所が空ならそのままセーブ
			if( saveDataUiList[selectBtnNum].IsEmpty() ) {
				DataSave();
				return;
			}
			//上書きセーブの場合

			isOverwriteMode = true;
			// The overwrite prompt starts with the arrow where SetOverwriteSelectNo puts it.
			saveDataUiList[selectBtnNum].SetOverwriteSave();
			saveDataUiList[selectBtnNum].SetNoArrow( tmSelectArrow );

			if( tmSelectArrow != null ) {
				tmSelectArrow.gameObject.SetActive( true );
			}

		}
	}

	//選択を変更した
	void ChangeSelectBtn() {

		// Deselect before select, so when both indices match the slot still ends up highlighted.
		SetSelectBtn( prevSelectBtnNum, false );
		SetSelectBtn( selectBtnNum, true );

		prevSelectBtnNum = selectBtnNum;
	}

	//右方向に選択
	void SelectSlotRight() {
		if( goSaveDataArray == null ) {
			return;
		}

		//右側の範囲チェック
		if( selectBtnNum >= ( goSaveDataArray.Length - 1 ) ) {
			return;
		}

		selectBtnNum = Mathf.Clamp( selectBtnNum + 1, 0, ( goSaveDataArray.Length - 1 ) );
		ChangeSelectBtn();
	}
	//左方向に選択
	void SelectSlotLeft() {
		if( goSaveDataArray == null ) {
			return;
		}

		//左側
		if( selectBtnNum <= 0 ) {
			return;
		}

		selectBtnNum = Mathf.Clamp( selectBtnNum - 1, 0, ( goSaveDataArray.Length - 1 ) );
		ChangeSelectBtn();


	}
	//上方向に選択
	void SelectSlotUp() {
		if( goSaveDataArray == null ) {
			return;
		}

		//2個上の範囲チェック
		if( selectBtnNum <= 1 ) {
			return;
		}

		selectBtnNum = Mathf.Clamp( selectBtnNum - 2, 0, ( goSaveDataArray.Length - 1 ) );
		ChangeSelectBtn();
	}
	//下方向に選択
	void SelectSlotDown() {
		if( goSaveDataArray == null ) {
			return;
		}

		//下側の範囲チェック
		if( selectBtnNum >= 2 ) {
			return;
		}

		selectBtnNum = Mathf.Clamp( selectBtnNum + 2, 0, ( goSaveDataArray.Length - 1 ) );
		ChangeSelectBtn();
	}

	//選択されているボタンのセット
	void SetSelectBtn( int slotIndex, bool isActive ) {
		//範囲外
		if( slotIndex < 0 || slotIndex >= goSaveDataArray.Length ) {
			return;
		}

		if( isActive ) {
			goSaveDataArray[ slotIndex ].transform.localScale = new Vector3( selectScaleValue, selectScaleValue, 1.0f );
		} else {
			goSaveDataArray[ slotIndex ].transform.localScale = new Vector3( unselectScaleValue, unselectScaleValue, 1.0f );
		}

		// Empty slots on the save screen also switch between a selected-empty and a plain empty
		// look; filled slots only change scale.
		if( eLoadUiType == E_UiType.SAVE ) {
			if( saveDataUiList[ slotIndex ].IsEmpty() ) {
				if( isActive )
					saveDataUiList[ slotIndex ].SetSelectEmpty();
				else
					saveDataUiList[ slotIndex ].SetEmptySlot();
			}
		}
	}

	void SetOverwriteSelectYes() {
		if( tmSelectArrow == null ) {
			return;
		}

		saveDataUiList[ selectBtnNum ].SetYesArrow( tmSelectArrow );
	}

	void SetOverwriteSelectNo() {
		if( tmSelectArrow == null ) {
			return;
		}
		saveDataUiList[ selectBtnNum ].SetNoArrow( tmSelectArrow );
	}

	//初期化
	void Init() {
		if( goSaveDataArray == null ) {
			return;
		}

		isOverwriteMode = false;

		if( tmSelectArrow != null ) {
			tmSelectArrow.gameObject.SetActive( false );
		}
		selectBtnNum = 0;
		prevSelectBtnNum = 0;

		saveDataUiList = new List<SaveDataUi>();

		for( int i = 0; i < goSaveDataArray.Length; i++ ) {
			SaveDataUi slotUi = goSaveDataArray[ i ].GetComponent<SaveDataUi>();
			saveDataUiList.Add( slotUi );
		}

		ResetData();
	}

	//セーブデータ表示の更新
	void ResetData() {

		for( int i = 0; i < goSaveDataArray.Length; i++ ) {


			DataManager.InGameSaveData loadData = DataManager.Instance.GetLoadData( i );
			// A null entry leaves that slot's view as it was.
			if( loadData != null ) {

				if( !loadData.isEmptyData ) {
					// Day, month and year print unpadded; hours, minutes and seconds are padded to
					// two digits, so 7:05:09 reads 07:05:09.
					string date = string.Format( "{0}.{1}.{2} {3:00}:{4:00}:{5:00}", loadData.saveDateTime.Date.Day, loadData.saveDateTime.Date.Month, loadData.saveDateTime.Date.Year,
						loadData.saveDateTime.Hour, loadData.saveDateTime.Minute, loadData.saveDateTime.Second );

					// The scene level's enum name is the fallback title, replaced by the text from
					// the save event table when saveEventId finds a row.
					string sceneName = ((SceneManagerComa.E_SCENE_LEVEL)loadData.eSceneLevel).ToString();
					if( !string.IsNullOrEmpty( loadData.saveEventId ) ) {
						string sceneId = loadData.saveEventId;
						Google2u.SaveEventListRow row = DBRoader.Instance.GetSaveEventListDB().GetRow( sceneId );
						if( row != null ) {
							sceneName = DBRoader.Instance.GetText( row.SaveTitleNameID );

							// Only a title with exactly one '/' is broken onto two lines; any
							// other count keeps it unchanged.
							string[] sceneValue = sceneName.Split( '/' );

							string retName = string.Empty;
							if( sceneValue.Length == 2 ) {
								retName = string.Format( "{0}{1}{2}", sceneValue[ 0 ], System.Environment.NewLine, sceneValue[ 1 ] );
							} else {
								retName = sceneName;
							}

							sceneName = retName;
						}
					}

					saveDataUiList[ i ].Init( sceneName, date, "" );
				} else {
					saveDataUiList[ i ].SetEmptySlot();
				}
			}

		}

		// Reapplies the highlight, since SetEmptySlot above may have reset the selected slot's
		// look.
		SetSelectBtn( selectBtnNum, true );
	}

	//上書きセーブ時の確定処理
	void ClickOverWrite() {
		// Writes only when the yes option is selected; either way the prompt closes and the slot
		// display is restored.
		if( saveDataUiList[selectBtnNum].IsSelectYesBtn() ) {
			DataSave();
		}
		isOverwriteMode = false;
		saveDataUiList[ selectBtnNum ].ShowDataReset();

		if( tmSelectArrow != null ) {
			tmSelectArrow.gameObject.SetActive( false );
		}
	}

	void KeyUpdate() {
		//上書きセーブの際の確認UI処理
		if( isOverwriteMode ) {
			// Right picks no and left picks yes. Interaction confirms and back cancels. The final
			// return keeps grid navigation blocked while the prompt is open.
			if( SettingManager.PlayerInstance().OnRightKeyMenu(true) ) {
				SetOverwriteSelectNo();
			}

			if( SettingManager.PlayerInstance().OnLeftKeyMenu(true) ) {
				SetOverwriteSelectYes();
			}

			if( SettingManager.PlayerInstance().OnInteractionKey(true) ) {
				ClickOverWrite();
				return;
			}

			if( SettingManager.PlayerInstance().OnEventBackKey(true) ) {
				isOverwriteMode = false;
				saveDataUiList[selectBtnNum].ShowDataReset();

				if( tmSelectArrow != null ) {
					tmSelectArrow.gameObject.SetActive( false );
				}
				//キャンセル
				return;
			}
			return;
		}
			


		//上
		if( SettingManager.PlayerInstance().OnUpKeyMenu(true) ) {
			SelectSlotUp();
		}

		//右へ
		if( SettingManager.PlayerInstance().OnRightKeyMenu(true) ) {
			SelectSlotRight();
		}

		//左へ
		if( SettingManager.PlayerInstance().OnLeftKeyMenu(true) ) {
			SelectSlotLeft();
		}

		//下へ
		if( SettingManager.PlayerInstance().OnDownKeyMenu(true) ) {
			SelectSlotDown();
		}

		//決定
		if( SettingManager.PlayerInstance().OnInteractionKey(true) ) {
			EnterSlot();
			return;
		}

		// The load screen can only be left with the back key when an end callback was set.
		if( eLoadUiType == E_UiType.SAVE || eventFunc != null ) {
			if( SettingManager.PlayerInstance().OnEventBackKey(true) ) {
				OnQuit();
			}
		}
	}

	void OnQuit() {
		// Runs before Hide because Hide clears eventFunc.
		if( eventFunc != null ) {
			eventFunc();
		}
		Hide();
	}

	void SelectData( int slotIndex ) {
		//上書き確認中だったら何もしない
		if( isOverwriteMode ) {
			return;
		}
		// Clicking the slot that is already selected acts as enter; clicking any other slot only
		// selects it.
		if( selectBtnNum == slotIndex ) {
			EnterSlot();
			return;
		}
		selectBtnNum = slotIndex;
		ChangeSelectBtn();
	}

	/// <summary>
	/// Click handlers for fixed slot indices 0 to 3.
	/// </summary>
	void SelectData1() {
		SelectData( 0 );
	}
	void SelectData2() {
		SelectData( 1 );
	}
	void SelectData3() {
		SelectData( 2 );
	}
	void SelectData4() {
		SelectData( 3 );
	}
	void ClickEnter() {
		EnterSlot();
	}
}
