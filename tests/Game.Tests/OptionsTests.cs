/*
 * Exercises the options screen from the main menu: moving between rows, changing the music bar and
 * the language, saving with E, closing with Q, and reading back what PlayerPrefs holds after a
 * restart. Other tests call LocalizationManager's list and mapping methods directly, and drive
 * ApplicationManager.SetScreen to check how the cameras are laid out for each screen shape. A
 * value reaches PlayerPrefs only when it is saved, so the tests check its live effect and its
 * stored key separately.
 */
using UnityEngine;
using Xunit;

public class OptionsTests : GameTest
{
	private static void OpenOptions()
	{
		BootToMenu();
		// Three steps down from New land on Option, and E opens it; the two frames let the screen
		// come up.
		Run("press S", "press S", "press S", "press E", "wait 2");
	}

	private static float MusicVolume()
	{
		return AudioManager.Instance.GetComponents<AudioSource>()[0].volume;
	}

	private static Color LabelColor(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().color;
	}

	[Fact]
	public void TheMusicBarLowersLiveSavesAndComesBackAfterARestart()
	{
		OpenOptions();
		string screen = GameHost.Screen();
		Assert.Contains("Music: \"Music\"", screen);
		Assert.Contains("WindowedValue: \"No\"", screen);
		Assert.Contains("LanguageValue: \"English\"", screen);
		// The default full-screen layout shows no resolution row.
		Assert.DoesNotContain("ResolutionValue", screen);

		// Full-screen layout: windowed, music, sound, language; music belongs to the audio group.
		Run("press S");
		Assert.Equal(Color.white, LabelColor("Music"));
		Assert.Equal(Color.white, LabelColor("Audio"));
		Assert.Equal(Color.gray, LabelColor("Video"));

		// Ten frames of LeftArrow bring the bar to 0.9, and the music volume follows at once,
		// while nothing is stored yet.
		Run("hold LeftArrow 10");
		Assert.Equal(0.9f, GameObject.Find("MusicFill").GetComponent<UISprite>().fillAmount, 4);
		Assert.Equal(0.9f, MusicVolume(), 4);
		Assert.False(PlayerPrefs.HasKey("OptionMusic"));

		// E saves the value and Q goes back to the menu, whose cursor is still on Option, so one S
		// reaches Exit.
		Run("press E", "press Q", "wait 2");
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("OptionMusic", 1f), 4);
		Assert.DoesNotContain("Music:", GameHost.Screen());
		Run("press S");
		Assert.Contains("Exit_Arrow: sprite Arrow", GameHost.Screen());
		Assert.Empty(Engine.exceptions);

		// PlayerPrefs is reloaded before a fresh boot, so the volume has to come back from
		// storage.
		PlayerPrefs.Reload();
		GameHost.Boot();
		Assert.Equal(0.9f, MusicVolume(), 4);
		OpenOptions();
		Assert.Equal(0.9f, GameObject.Find("MusicFill").GetComponent<UISprite>().fillAmount, 4);
	}

	[Fact]
	public void ASavedLanguageTurnsTheScreenAndTheMenuAndComesUpAtTheNextStart()
	{
		OpenOptions();
		// A click on a row's name selects it; a click on its arrow changes it (English wraps to
		// Japanese).
		Run("click Language", "click LanguageLeft", "press E");
		string screen = GameHost.Screen();
		Assert.Contains("Title: \"[Jpn] Options\"", screen);
		Assert.Contains("WindowedValue: \"[Jpn] No\"", screen);
		Assert.Contains("LanguageValue: \"[Jpn] Japanese\"", screen);
		Assert.Contains("SaveKey: sprite Key_Save [AtlasTextImageBtn_Jpn]", screen);

		// The language outlives closing the screen: the menu buttons take the Japanese atlas and
		// the enum's int value is stored.
		Run("press Q", "wait 2");
		Assert.Contains("New: sprite New [AtlasTextImageBtn_Jpn]", GameHost.Screen());
		Assert.Equal((int)ApplicationManager.E_Languege.Japan, PlayerPrefs.GetInt("OptionLanguage", 0));
		Assert.Empty(Engine.exceptions);

		PlayerPrefs.Reload();
		BootToMenu();
		Assert.Equal(ApplicationManager.E_Languege.Japan, ApplicationManager.forceLanguege);
		Assert.Contains("Exit: sprite Exit [AtlasTextImageBtn_Jpn]", GameHost.Screen());
	}

	[Fact]
	public void TheLanguageListMapsToAndFromTheSavedLanguage()
	{
		GameHost.Boot();
		LocalizationManager manager = LocalizationManager.Instance;

		Assert.Equal(new[] { "English", "Korean", "Japanese" }, manager.GetTextArray());
		Assert.Equal(ApplicationManager.E_Languege.English, manager.GetActiveLanguegeEnumValue(0));
		Assert.Equal(ApplicationManager.E_Languege.Korean, manager.GetActiveLanguegeEnumValue(1));
		Assert.Equal(ApplicationManager.E_Languege.Japan, manager.GetActiveLanguegeEnumValue(2));
		// An index past the end of the list falls back to English.
		Assert.Equal(ApplicationManager.E_Languege.English, manager.GetActiveLanguegeEnumValue(3));
		Assert.Equal(0, manager.GetActiveLanguegeValueFromLoadData((int)ApplicationManager.E_Languege.English));
		Assert.Equal(1, manager.GetActiveLanguegeValueFromLoadData((int)ApplicationManager.E_Languege.Korean));
		Assert.Equal(2, manager.GetActiveLanguegeValueFromLoadData((int)ApplicationManager.E_Languege.Japan));
	}

	[Fact]
	public void AShortLanguageListNamesTheRestAndNoListGivesTheEnglishFont()
	{
		BootToMenu();
		// Removing four entries from index 7 leaves seven languages, so the list and both mappings
		// follow the database rather than a fixed set.
		Object.FindObjectOfType<LocalizationDB>().GetLocalDataList().RemoveRange(7, 4);
		Run("press S", "press S", "press S", "press E", "wait 2");
		Assert.Contains("LanguageValue: \"English\"", GameHost.Screen());
		LocalizationManager manager = LocalizationManager.Instance;
		Assert.Equal(new[] { "English", "Korean", "Japanese", "Turkey", "German", "Spanish", "Ukrainian" }, manager.GetTextArray());
		Assert.Equal(ApplicationManager.E_Languege.Turkey, manager.GetActiveLanguegeEnumValue(3));
		Assert.Equal(6, manager.GetActiveLanguegeValueFromLoadData((int)ApplicationManager.E_Languege.Ukrainian));

		// A manager whose database is not there.
		GameObject bare = Object.Instantiate(manager.gameObject);
		Object.DestroyImmediate(bare.GetComponent<LocalizationDB>());
		bare.GetComponent<LocalizationManager>().Init();
		UILabel label = new GameObject("Label").AddComponent<UILabel>();
		// With no LocalizationDB on the copy, the font handed out is Font_Eng.
		LocalizationManager.Instance.SetLocalFont(label);
		Assert.Equal("Font_Eng", label.font.name);
	}

	[Fact]
	public void SetScreenLetterboxesOtherShapesAndTurnsSixteenByNineIntoFullHd()
	{
		GameHost.Boot();
		ApplicationManager app = Object.FindObjectOfType<ApplicationManager>();
		// 2560x1080 is wider than 16:9: a 16:9 area at that height is 1920 wide, which is 0.75 of
		// the width, so the UI camera is centred with bars of 0.125 on the left and right.
		ApplicationManager.SetScreen(2560, 1080, false);
		GameHost.Frames(110);
		Assert.Equal(new Rect(0.125f, 0f, 0.75f, 1f), app.m_UiCamera.rect);
		Assert.Equal(new Rect(0f, 0f, 0.125f, 1f), app.m_LeftScissorCamera.rect);
		Assert.Equal(new Rect(0.875f, 0f, 0.125f, 1f), app.m_RightCamera.rect);
		Assert.True(app.m_LeftScissorCamera.gameObject.activeSelf && app.m_RightCamera.gameObject.activeSelf);
		Assert.False(app.m_TopScissorCamera.gameObject.activeSelf || app.m_BottomScissorCamera.gameObject.activeSelf);
		Assert.Equal(65.625f, app.m_MoveCamera.orthographicSize, 3);

		// 1280x1024 is taller than 16:9: a 16:9 area at that width is 720 high, which is 0.703125
		// of the height, leaving 0.1484375 at the top and at the bottom.
		ApplicationManager.SetScreen(1280, 1024, false);
		GameHost.Frames(110);
		Assert.Equal(new Rect(0f, 0.1484375f, 1f, 0.703125f), app.m_UiCamera.rect);
		Assert.Equal(new Rect(0f, 0f, 1f, 0.1484375f), app.m_TopScissorCamera.rect);
		Assert.Equal(new Rect(0f, 0.8515625f, 1f, 0.1484375f), app.m_BottomScissorCamera.rect);
		Assert.False(app.m_LeftScissorCamera.gameObject.activeSelf || app.m_RightCamera.gameObject.activeSelf);
		Assert.Equal(56f, app.m_MoveCamera.orthographicSize);

		// An exact 16:9 shape fills the screen with no bars, and the screen itself is set to
		// 1920x1080 windowed.
		ApplicationManager.SetScreen(1280, 720, false);
		GameHost.Frames(110);
		Assert.Equal((1920, 1080, false), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.Equal(new Rect(0f, 0f, 1f, 1f), app.m_UiCamera.rect);
		Assert.False(app.m_TopScissorCamera.gameObject.activeSelf || app.m_BottomScissorCamera.gameObject.activeSelf);
		Assert.Equal(50f, app.m_MoveCamera.orthographicSize);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ResolutionChangesUnderThePauseMenuKeepItPausedUntilContinue()
	{
		StartNewGame();
		// Windowed, saved twice while the first change still waits.
		Run("press Escape", "press DownArrow", "press DownArrow", "press DownArrow", "press E", "wait 5", "press RightArrow", "press E", "press E", "wait 200");
		// The pause menu stopped time, and the resolution changes finishing under it do not start
		// it again.
		Assert.Equal(0f, Time.timeScale);

		// One more change, then Continue before it ends.
		Run("press E", "press Q", "wait 2", "hover Continue", "click Continue", "wait 200");
		// Continue restores time even with a change still running.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ADraggedBarPastItsEndsKeepsTheValueWithinZeroToOne()
	{
		OpenOptions();
		Run("press S");
		// OnPress on the handle starts a drag, so the bar then follows Input.mousePosition.
		GameObject.Find("MusicHandle").SendMessage("OnPress", true);

		// x 1900 is past the right end of the bar, and the saved value stays at 1.
		Input.mousePosition = new Vector3(1900f, 540f, 0f);
		Run("wait 1", "press E");
		Assert.Equal(1f, PlayerPrefs.GetFloat("OptionMusic", -1f));

		// x 0 is past the left end, which gives 0 both in storage and in the fill.
		Input.mousePosition = new Vector3(0f, 540f, 0f);
		Run("wait 1", "press E");
		Assert.Equal(0f, PlayerPrefs.GetFloat("OptionMusic", -1f));
		Assert.Equal(0f, GameObject.Find("MusicFill").GetComponent<UISprite>().fillAmount);
	}
}
