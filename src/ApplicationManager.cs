using System.Collections;
using UnityEngine;

/// <summary>
/// Persists across scenes. Awake copies the inspector flags into static fields that other code
/// reads.
/// </summary>
public class ApplicationManager : MonoBehaviour
{
	public enum E_Languege
	{
		English,
		Korean,
		Russian,
		French,
		Thailand,
		China,
		Japan,
		Turkey,
		German,
		Spanish,
		Ukrainian,
		MAX
	}

	public bool FocusGameStopOn = true;

	public int frameRate = 50;

	public bool realMode = false;

	public bool tiltOffMode = false;

	public bool errorViewMode = false;

	public bool unlimitRunMode = false;

	public bool notDeadMode = false;

	public bool CheatOn;

	public bool AllAlbumOn;

	public E_Languege languege;

	public static E_Languege forceLanguege = E_Languege.Korean;

	public string versionString = string.Empty;

	public static bool forceTiltOffMode = false;

	public static bool forceErrorViewMode = false;

	public static bool forceRealMode = false;

	public static bool forceUnlimitRun = false;

	public static bool isStop = false;

	public static bool isFirstViewSiPage = true;

	[SerializeField]
	private ScriptManager scriptManager;

	public static bool isNotDeadMode = false;

	public bool bgmMute = false;

	public bool fxMute = false;

	public static bool forceBgmMute = false;

	public static bool forceFxMute = false;

	public static bool forceCheatOn = false;

	public static int gameClearCount = 0;

	public static bool forceAllAlbumOn = false;

	public Camera m_UiCamera;

	public Camera m_MoveCamera;

	public Camera m_TopScissorCamera;

	public Camera m_BottomScissorCamera;

	public Camera m_LeftScissorCamera;

	public Camera m_RightCamera;

	public static bool forceFocusGameStopOn = true;

	private IEnumerator ScreenCoroutine;

	private void Awake()
	{
		Object.DontDestroyOnLoad(base.gameObject);
		forceLanguege = languege;
		forceTiltOffMode = tiltOffMode;
		forceErrorViewMode = errorViewMode;
		forceUnlimitRun = unlimitRunMode;
		forceRealMode = realMode;
		isFirstViewSiPage = true;
		isNotDeadMode = notDeadMode;
		forceBgmMute = bgmMute;
		forceFxMute = fxMute;
		forceCheatOn = CheatOn;
		forceAllAlbumOn = AllAlbumOn;
		forceFocusGameStopOn = FocusGameStopOn;
		Application.targetFrameRate = frameRate;
		// Real mode overrides the unlimited-run and tilt-off flags, both the instance and static
		// copies.
		if (forceRealMode)
		{
			forceUnlimitRun = (unlimitRunMode = false);
			forceTiltOffMode = (tiltOffMode = false);
		}
		if (scriptManager != null)
		{
			scriptManager.Init();
		}
		else
		{
			Utility.LogError("Not Found ScriptManager");
		}
	}

	private void OnPauseUI()
	{
		if (UiManager.Instance != null && SceneManagerComa.Instance != null && UiManager.Instance.IsUiOpenPossible() && SceneManagerComa.Instance.IsCheckInGameScene(Application.loadedLevel))
		{
			if (UiManager.Instance.IsGameOverUiOn())
			{
				return;
			}
			DialogueManager.Instance.ForceHide();
			UiManager.Instance.ApplicationPausePopup();
		}
	}

	private void OnApplicationFocus(bool hasFocus)
	{
		if (!hasFocus && forceFocusGameStopOn)
		{
			OnPauseUI();
		}
	}

	private void Start()
	{
		if (AudioManager.Instance != null)
		{
			AudioManager.Instance.BgmMuteOn(bgmMute);
			AudioManager.Instance.BgmVolume(DataManager.Instance.GetMusicVolumeValue());
			AudioManager.Instance.FxMuteOn(fxMute);
			AudioManager.Instance.FxVolume(DataManager.Instance.GetFxVolumeValue());
		}
		if (forceRealMode)
		{
			int languageValue = DataManager.Instance.GetLanguageValue();
			// 11 is the number of languages before MAX. An out-of-range saved value keeps the
			// inspector language. The saved language applies only in real mode.
			if (languageValue < 11 && languageValue >= 0)
			{
				forceLanguege = (E_Languege)languageValue;
			}
		}
		DataManager.OutGameSaveData loadOutGameData = DataManager.Instance.GetLoadOutGameData();
		if (loadOutGameData != null)
		{
			gameClearCount = loadOutGameData.clearGameCount;
		}
		// Scene 0 only boots; this object survives the load of scene 1.
		if (Application.loadedLevel == 0)
		{
			Application.LoadLevel(1);
		}
		if (Screen.fullScreen)
		{
			SetScreen(Screen.currentResolution.width, Screen.currentResolution.height, true);
		}
		else
		{
			SetScreen(Screen.width, Screen.height, Screen.fullScreen);
		}
	}

	public static void SetScreen(int width, int height, bool fullScreen)
	{
		// Does nothing when no ApplicationManager exists.
		ApplicationManager applicationManager = Object.FindObjectOfType<ApplicationManager>();
		if (!(applicationManager == null))
		{
			// Exact float match against 16:9: 1280x720 gives the same float and becomes 1920x1080.
			// 1366x768 (1.7786) keeps its own size.
			if ((float)width / (float)height == 1.7777778f)
			{
				width = 1920;
				height = 1080;
			}
			applicationManager.OnScreenResolution(width, height, fullScreen);
		}
	}

	public void OnScreenResolution(int width, int height, bool fullScreen)
	{
		// Only the latest request runs.
		if (ScreenCoroutine != null)
		{
			StopCoroutine(ScreenCoroutine);
		}
		ScreenCoroutine = WaitResolutionCoroutine(width, height, fullScreen);
		StartCoroutine(ScreenCoroutine);
	}

	private IEnumerator WaitResolutionCoroutine(int width, int height, bool fullScreen)
	{
		// WaitForSeconds uses scaled time, so waits would never finish at time scale 0. The pause
		// menu's scale (0 while it is open) is restored 0.5 s after the layout.
		Time.timeScale = 1f;
		if (!fullScreen && Screen.fullScreen)
		{
			Screen.SetResolution(width, height, fullScreen);
			yield return new WaitForSeconds(1.5f);
			Screen.SetResolution(width, height, fullScreen);
			yield return new WaitForSeconds(0.01f);
			UpdateResolution();
			ResetCameraOrthoSize(width);
		}
		else
		{
			Screen.SetResolution(width, height, fullScreen);
			// Polls every 10 ms until Screen.width reports the requested width, for at most 1.5 s,
			// since the platform may apply another width; time scale stays 1 until then.
			float waitTime = 0f;
			while (width != Screen.width && waitTime < 1.5f)
			{
				yield return new WaitForSeconds(0.01f);
				waitTime += 0.01f;
			}
			UpdateResolution();
			ResetCameraOrthoSize(width);
		}
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = isStop ? 0f : 1f;
	}

	public static void ResetCameraOrthoSize(int screenWidth)
	{
		// Heights are ignored. Widths other than the four listed fall to 10, the computed default.
		int screenType = 10;
		switch (screenWidth)
		{
		case 1024:
			screenType = 0;
			break;
		case 1280:
			screenType = 1;
			break;
		case 1600:
			screenType = 2;
			break;
		case 1920:
			screenType = 3;
			break;
		}
		ResetCameraOrthoSizeForType(screenType);
	}

	public static void ResetCameraOrthoSizeForType(int screenType)
	{
		float orthographicSize = 50f;
		Camera uiCamera = Object.FindObjectOfType<ApplicationManager>().m_UiCamera;
		Camera moveCamera = Object.FindObjectOfType<ApplicationManager>().m_MoveCamera;
		switch (screenType)
		{
		case 0:
			orthographicSize = 66f;
			break;
		case 1:
			orthographicSize = 56f;
			break;
		case 2:
			orthographicSize = 50.3f;
			break;
		case 3:
			orthographicSize = 50f;
			break;
		// The size grows by 2.5 times the bar fraction. Example 1280x1024: 80 vs 113.78, fraction
		// 0.1484, size 50 x 1.371 = 68.55. An exact 16:9 screen leaves the size unchanged.
		default:
		{
			float num = (float)Screen.width / 16f;
			float num2 = (float)Screen.height / 9f;
			if (num < num2)
			{
				float num3 = (num2 - num) * 0.5f;
				num3 /= num2;
				float num4 = 2.5f * num3;
				moveCamera.orthographicSize = 50f * (1f + num4);
			}
			else if (num > num2)
			{
				float num5 = (num - num2) * 0.5f;
				num5 /= num;
				float num6 = 2.5f * num5;
				moveCamera.orthographicSize = 50f * (1f + num6);
			}
			return;
		}
		}
		moveCamera.orthographicSize = orthographicSize;
	}

	private static void SetScissorCamera()
	{
		float x = 0f;
		float y = 0f;
		float width = 1f;
		float height = 1f;
		float num = 1920f;
		float num2 = 1080f;
		if ((float)Screen.width / (float)Screen.height < num / num2)
		{
			height = (float)Screen.width * (num2 / num) / (float)Screen.height;
			y = (1f - height) / 2f;
			height -= 1E-05f;
		}
		else
		{
			width = (float)Screen.height * (num / num2) / (float)Screen.width;
			x = (1f - width) / 2f;
			width -= 1E-05f;
		}
		SetScissorRect(GameObject.Find("UICamera").GetComponent<Camera>(), new Rect(x, y, width, height));
	}

	private static void SetScissorRect(Camera cam, Rect r)
	{
		if (r.x < 0f)
		{
			r.width += r.x;
			r.x = 0f;
		}
		if (r.y < 0f)
		{
			r.height += r.y;
			r.y = 0f;
		}
		r.width = Mathf.Min(1f - r.x, r.width);
		r.height = Mathf.Min(1f - r.y, r.height);
		cam.rect = new Rect(0f, 0f, 1f, 1f);
		cam.ResetProjectionMatrix();
		Matrix4x4 projectionMatrix = cam.projectionMatrix;
		cam.rect = r;
		Matrix4x4 rhs = Matrix4x4.TRS(new Vector3(r.x, r.y, 0f), Quaternion.identity, new Vector3(r.width, r.height, 1f));
		Matrix4x4 rhs2 = Matrix4x4.TRS(new Vector3(1f / r.width - 1f, 1f / r.height - 1f, 0f), Quaternion.identity, new Vector3(1f / r.width, 1f / r.height, 1f));
		Matrix4x4 rhs3 = Matrix4x4.TRS(new Vector3((0f - r.x) * 2f / r.width, (0f - r.y) * 2f / r.height, 0f), Quaternion.identity, Vector3.one);
		cam.projectionMatrix = rhs3 * rhs2 * rhs * projectionMatrix;
	}

	/// <summary>
	/// Resets the UI camera to full screen and hides all four bar cameras. It then fits the UI
	/// camera to a centred 16:9 area and enables the two bar cameras on the spare axis. Exact 16:9
	/// leaves all bars off.
	/// </summary>
	public static void UpdateResolution()
	{
		Camera[] array = null;
		array = new Camera[1];
		array[0] = Object.FindObjectOfType<ApplicationManager>().m_UiCamera;
		array[0].rect = new Rect(0f, 0f, 1f, 1f);
		Object.FindObjectOfType<ApplicationManager>().m_TopScissorCamera.gameObject.SetActive(false);
		Object.FindObjectOfType<ApplicationManager>().m_BottomScissorCamera.gameObject.SetActive(false);
		Object.FindObjectOfType<ApplicationManager>().m_LeftScissorCamera.gameObject.SetActive(false);
		Object.FindObjectOfType<ApplicationManager>().m_RightCamera.gameObject.SetActive(false);
		float num = (float)Screen.width / 16f;
		float num2 = (float)Screen.height / 9f;
		if (num > num2)
		{
			// num3 is the bar width as a viewport fraction. Example 2560x1080: 160 vs 120 gives
			// 0.125, so the UI spans x 0.125 to 0.875 (1920 px wide).
			float num3 = (num - num2) * 0.5f;
			num3 /= num;
			Camera[] array2 = array;
			foreach (Camera camera in array2)
			{
				// The rect was just reset to full, so this gives x = num3 and width = 1 - 2*num3.
				camera.rect = new Rect((float)Screen.width * num3 / (float)Screen.width + camera.rect.x * (1f - 2f * num3), camera.rect.y, camera.rect.width * (1f - 2f * num3), camera.rect.height);
			}
			Camera m_LeftScissorCamera = Object.FindObjectOfType<ApplicationManager>().m_LeftScissorCamera;
			m_LeftScissorCamera.rect = new Rect(0f, 0f, (float)Screen.width * num3 / (float)Screen.width, 1f);
			m_LeftScissorCamera.gameObject.SetActive(true);
			Camera m_RightCamera = Object.FindObjectOfType<ApplicationManager>().m_RightCamera;
			m_RightCamera.rect = new Rect(((float)Screen.width - (float)Screen.width * num3) / (float)Screen.width, 0f, (float)Screen.width * num3 / (float)Screen.width, 1f);
			m_RightCamera.gameObject.SetActive(true);
		}
		else if (num < num2)
		{
			// Example 1280x1024: num4 = 0.1484, so the UI spans y 0.1484 with height 0.703.
			// m_TopScissorCamera takes the strip at viewport y=0, and m_BottomScissorCamera takes
			// the opposite edge.
			float num4 = (num2 - num) * 0.5f;
			num4 /= num2;
			Camera[] array3 = array;
			foreach (Camera camera2 in array3)
			{
				camera2.rect = new Rect(camera2.rect.x, (float)Screen.height * num4 / (float)Screen.height + camera2.rect.y * (1f - 2f * num4), camera2.rect.width, camera2.rect.height * (1f - 2f * num4));
			}
			Camera m_TopScissorCamera = Object.FindObjectOfType<ApplicationManager>().m_TopScissorCamera;
			m_TopScissorCamera.rect = new Rect(0f, 0f, 1f, (float)Screen.height * num4 / (float)Screen.height);
			m_TopScissorCamera.gameObject.SetActive(true);
			Camera m_BottomScissorCamera = Object.FindObjectOfType<ApplicationManager>().m_BottomScissorCamera;
			m_BottomScissorCamera.rect = new Rect(0f, ((float)Screen.height - (float)Screen.height * num4) / (float)Screen.height, 1f, (float)Screen.height * num4 / (float)Screen.height);
			m_BottomScissorCamera.gameObject.SetActive(true);
		}
	}
}
