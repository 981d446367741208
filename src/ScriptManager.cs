/*
 * Initializes the inspector-wired manager components in one fixed order when Init is called.
 */
using UnityEngine;

public class ScriptManager : MonoBehaviour 
{
	[SerializeField]
	private DialogueManager dialogueManager;
	
	[SerializeField]
	private QuestManager questManager;
	
	[SerializeField]
	private ItemManager itemManager;
	
	[SerializeField]
	private AchievementManager achievementManager;

	[SerializeField]
	private SceneManagerComa sceneManager;

	[SerializeField]
	private CheatManager cheatManager;

	[SerializeField]
	private AudioManager audioManager;

	[SerializeField]
	private StatusManager statusManager;
	
	[SerializeField]
	private UiManager uiManager;

	[SerializeField]
	private DataManager dataManager;

    [SerializeField]
    private LocalizationManager LocalizationManager;

	[SerializeField]
	private Camera2DFollow camera2dFollow;

	[SerializeField]
	private InputManager inputManager;

	/// <summary>
	/// Order matters: sceneManager.Init reaches DialogueManager.Instance and UiManager.Instance
	/// through SettingUi, and both of those managers are initialized earlier in this sequence.
	/// </summary>
	public void Init()
	{
		dialogueManager.Init ();
		questManager.Init ();
		itemManager.Init ();
		achievementManager.Init ();
		uiManager.Init ();
		sceneManager.Init ();
		audioManager.Init ();
		statusManager.Init ();
		camera2dFollow.Init ();
		dataManager.Init ();
		cheatManager.Init ();
        this.LocalizationManager.Init();
		inputManager.Init ();
	}
}
