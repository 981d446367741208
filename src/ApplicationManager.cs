/*
 * Holds app-wide settings and screen layout. Awake copies inspector switches into static fields,
 * and real mode forces unlimited run and tilt-off to false. Start applies audio settings, the
 * saved language and the clear count, leaves scene 0 for scene 1, and lays out the screen. Each
 * resolution change runs in one coroutine that sets the screen mode and waits for it to apply. It
 * then fits the UI camera to a centered 16:9 area with bar cameras over the leftover strips and
 * sets the move camera's orthographic size. Losing window focus can open the pause popup.
 */
using System.Collections;
using UnityEngine;

public class ApplicationManager : MonoBehaviour
{
	/// <summary>
	/// MAX counts the languages rather than naming one, and it bounds saved language values.
	/// </summary>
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

	/// <summary>
	/// The static copies are filled from the inspector fields in Awake, so before this component
	/// wakes they hold their initializer values.
	/// </summary>
	public static E_Languege forceLanguege = E_Languege.Korean;

	public string versionString = string.Empty;

	public static bool forceTiltOffMode = false;

	public static bool forceErrorViewMode = false;

	public static bool forceRealMode = false;

	public static bool forceUnlimitRun = false;

	/// <summary>
	/// Chooses the time scale WaitResolutionCoroutine restores when it finishes: 0 while true, 1
	/// otherwise.
	/// </summary>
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

	/// <summary>
	/// Loaded from save data in Start, and stays 0 if no save data is returned.
	/// </summary>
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
		// Real mode clears unlimited run and tilt-off in both the static and the inspector field.
		// The other switches, such as notDeadMode and CheatOn, keep their values.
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
		// The pause popup appears only when both managers exist, a UI may be opened, the loaded
		// level is an in-game scene and the game-over UI is not showing. The dialogue is hidden
		// first.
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
		// Only losing focus pauses, and regaining focus does nothing here.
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
			// MAX is the number of languages. An out-of-range saved value keeps the
			// inspector language. The saved language applies only in real mode.
			if (languageValue < (int)E_Languege.MAX && languageValue >= 0)
			{
				forceLanguege = (E_Languege)languageValue;
			}
		}
		DataManager.OutGameSaveData loadOutGameData = DataManager.Instance.GetLoadOutGameData();
		if (loadOutGameData != null)
		{
			gameClearCount = loadOutGameData.clearGameCount;
		}
		// Scene 0 acts only as an entry point that sends the game on to scene 1. DontDestroyOnLoad
		// in Awake keeps this object alive through the switch.
		if (Application.loadedLevel == 0)
		{
			Application.LoadLevel(1);
		}
		// Full screen lays out for the monitor's resolution, and windowed mode for the current
		// window size.
		if (Screen.fullScreen)
		{
			SetScreen(Screen.currentResolution.width, Screen.currentResolution.height, true);
		}
		else
		{
			SetScreen(Screen.width, Screen.height, Screen.fullScreen);
		}
	}

	/// <summary>
	/// Finds the live ApplicationManager and does nothing if there is none. A size whose float
	/// ratio equals the 16:9 constant, such as 1280x720, is replaced with 1920x1080. That size is
	/// requested from the platform and also selects the fixed 1920 orthographic preset.
	/// </summary>
	public static void SetScreen(int width, int height, bool fullScreen)
	{
		ApplicationManager applicationManager = Object.FindObjectOfType<ApplicationManager>();
		if (!(applicationManager == null))
		{
			if ((float)width / height == 1.7777778f)
			{
				width = 1920;
				height = 1080;
			}
			applicationManager.OnScreenResolution(width, height, fullScreen);
		}
	}

	/// <summary>
	/// Stops a resolution change still in progress before starting the new one, so only the latest
	/// request lays out the screen and restores the time scale.
	/// </summary>
	public void OnScreenResolution(int width, int height, bool fullScreen)
	{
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
		// Leaving full screen sets the resolution twice, 1.5 s apart. UpdateResolution reads the
		// actual Screen size, while the orthographic preset follows the requested width.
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

	/// <summary>
	/// Only the width selects a preset, so a width of 1280 picks preset 1 at any height. Any width
	/// outside the four listed ones falls through to the computed default case.
	/// </summary>
	public static void ResetCameraOrthoSize(int screenWidth)
	{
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
		// Only the move camera is changed here, and the UI camera's size is left alone.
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
		default:
		{
			// Works from the actual screen rather than the width passed in. barFraction is the
			// same viewport fraction UpdateResolution gives each bar, and each unit of it adds 2.5
			// times to the size. Example 2560x1080: 160 vs 120 gives 0.125, growth 0.3125, size
			// 65.625. At exactly 16:9 neither branch runs, and the return leaves the size as it
			// was.
			float widthUnit = Screen.width / 16f;
			float heightUnit = Screen.height / 9f;
			if (widthUnit < heightUnit)
			{
				float barFraction = (heightUnit - widthUnit) * 0.5f;
				barFraction /= heightUnit;
				float sizeGrowth = 2.5f * barFraction;
				moveCamera.orthographicSize = 50f * (1f + sizeGrowth);
			}
			else if (widthUnit > heightUnit)
			{
				float barFraction = (widthUnit - heightUnit) * 0.5f;
				barFraction /= widthUnit;
				float sizeGrowth = 2.5f * barFraction;
				moveCamera.orthographicSize = 50f * (1f + sizeGrowth);
			}
			return;
		}
		}
		moveCamera.orthographicSize = orthographicSize;
	}

	/// <summary>
	/// Computes the largest centered 16:9 viewport rect. A narrower screen gets a full-width band
	/// and a wider one a full-height column. Example 1280x1024: height 720/1024 = 0.703125 at y
	/// 0.1484. It needs a GameObject named UICamera with a Camera.
	/// </summary>
	private static void SetScissorCamera()
	{
		float x = 0f;
		float y = 0f;
		float width = 1f;
		float height = 1f;
		float targetWidth = 1920f;
		float targetHeight = 1080f;
		if ((float)Screen.width / Screen.height < targetWidth / targetHeight)
		{
			height = Screen.width * (targetHeight / targetWidth) / Screen.height;
			y = (1f - height) / 2f;
			height -= 1E-05f;
		}
		else
		{
			width = Screen.height * (targetWidth / targetHeight) / Screen.width;
			x = (1f - width) / 2f;
			width -= 1E-05f;
		}
		SetScissorRect(GameObject.Find("UICamera").GetComponent<Camera>(), new Rect(x, y, width, height));
	}

	/// <summary>
	/// The camera's own projection is captured while its rect is full screen, right after
	/// ResetProjectionMatrix. Composing that projection with the three transforms makes the camera
	/// show only the part of its full-screen view that falls inside r, at its full-screen position,
	/// instead of squeezing the whole view into r.
	/// </summary>
	private static void SetScissorRect(Camera cam, Rect r)
	{
		// A negative origin moves to 0 and the overhang is cut from the size. The Min calls then
		// cut anything past 1.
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
	/// Each call starts clean, with the UI camera full screen and all four bar cameras off, so an
	/// exact 16:9 screen ends with no bars. A wider screen narrows the UI camera and enables the
	/// left and right cameras on the side strips. A taller screen does the same vertically with the
	/// top and bottom cameras.
	/// </summary>
	public static void UpdateResolution()
	{
		Camera[] uiCameras = null;
		uiCameras = new Camera[1];
		uiCameras[0] = Object.FindObjectOfType<ApplicationManager>().m_UiCamera;
		uiCameras[0].rect = new Rect(0f, 0f, 1f, 1f);
		Object.FindObjectOfType<ApplicationManager>().m_TopScissorCamera.gameObject.SetActive(false);
		Object.FindObjectOfType<ApplicationManager>().m_BottomScissorCamera.gameObject.SetActive(false);
		Object.FindObjectOfType<ApplicationManager>().m_LeftScissorCamera.gameObject.SetActive(false);
		Object.FindObjectOfType<ApplicationManager>().m_RightCamera.gameObject.SetActive(false);
		float widthUnit = Screen.width / 16f;
		float heightUnit = Screen.height / 9f;
		if (widthUnit > heightUnit)
		{
			// sideBarFraction is the bar width as a viewport fraction. Example 2560x1080: 160 vs 120
			// gives 0.125, so the UI spans x 0.125 to 0.875 (1920 px wide).
			float sideBarFraction = (widthUnit - heightUnit) * 0.5f;
			sideBarFraction /= widthUnit;
			foreach (Camera uiCamera in uiCameras)
			{
				// The rect was just reset to full, so this gives x = sideBarFraction and
				// width = 1 - 2*sideBarFraction.
				uiCamera.rect = new Rect(Screen.width * sideBarFraction / Screen.width + uiCamera.rect.x * (1f - 2f * sideBarFraction), uiCamera.rect.y, uiCamera.rect.width * (1f - 2f * sideBarFraction), uiCamera.rect.height);
			}
			Camera leftCamera = Object.FindObjectOfType<ApplicationManager>().m_LeftScissorCamera;
			// Screen.width * sideBarFraction / Screen.width reduces to sideBarFraction. The right
			// strip starts at 1 - sideBarFraction, so both strips meet the UI camera's edges.
			leftCamera.rect = new Rect(0f, 0f, Screen.width * sideBarFraction / Screen.width, 1f);
			leftCamera.gameObject.SetActive(true);
			Camera rightCamera = Object.FindObjectOfType<ApplicationManager>().m_RightCamera;
			rightCamera.rect = new Rect((Screen.width - Screen.width * sideBarFraction) / Screen.width, 0f, Screen.width * sideBarFraction / Screen.width, 1f);
			rightCamera.gameObject.SetActive(true);
		}
		else if (widthUnit < heightUnit)
		{
			// Example 1280x1024: topBarFraction = 0.1484, so the UI spans y 0.1484 with height 0.703.
			// m_TopScissorCamera takes the strip at viewport y=0, and m_BottomScissorCamera takes
			// the opposite edge.
			float topBarFraction = (heightUnit - widthUnit) * 0.5f;
			topBarFraction /= heightUnit;
			foreach (Camera uiCamera in uiCameras)
			{
				uiCamera.rect = new Rect(uiCamera.rect.x, Screen.height * topBarFraction / Screen.height + uiCamera.rect.y * (1f - 2f * topBarFraction), uiCamera.rect.width, uiCamera.rect.height * (1f - 2f * topBarFraction));
			}
			Camera topCamera = Object.FindObjectOfType<ApplicationManager>().m_TopScissorCamera;
			topCamera.rect = new Rect(0f, 0f, 1f, Screen.height * topBarFraction / Screen.height);
			topCamera.gameObject.SetActive(true);
			Camera bottomCamera = Object.FindObjectOfType<ApplicationManager>().m_BottomScissorCamera;
			bottomCamera.rect = new Rect(0f, (Screen.height - Screen.height * topBarFraction) / Screen.height, 1f, Screen.height * topBarFraction / Screen.height);
			bottomCamera.gameObject.SetActive(true);
		}
	}
}
