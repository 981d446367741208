/*
 * Runs once when the ending scene starts. It adds one to the saved clear count, copies it into
 * ApplicationManager.gameClearCount, and for the highest cleared of A_24 down to A_21 sets the
 * main page background the first time that ending is reached. It then saves the out-game record
 * and returns to the main scene after waitTime seconds.
 */
using UnityEngine;

public class EndingUiManager : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        DataManager.OutGameSaveData outGameData = DataManager.Instance.GetLoadOutGameData();
        outGameData.clearGameCount += 1;
        ApplicationManager.gameClearCount = outGameData.clearGameCount;

        if (AchievementManager.Instance.CheckClear("A_24"))
        {
            // The per-ending flag switches the background only on that ending's first clear, so a
            // background chosen later is not overwritten.
            if (DataManager.Instance.GetClearBgEnding(4) == 0)
            {
                DataManager.Instance.SetClearBgEnding(4);
                DataManager.Instance.SetMainPageBgName("24");
            }
        }
        else if (AchievementManager.Instance.CheckClear("A_23"))
        {
            if (DataManager.Instance.GetClearBgEnding(3) == 0)
            {

                DataManager.Instance.SetClearBgEnding(3);
                DataManager.Instance.SetMainPageBgName("23");
            }
        }
        else if (AchievementManager.Instance.CheckClear("A_22"))
	    {
            if (DataManager.Instance.GetClearBgEnding(2) == 0)
            {
                DataManager.Instance.SetClearBgEnding(2);
                DataManager.Instance.SetMainPageBgName("22");
            }
	    }
        else if (AchievementManager.Instance.CheckClear("A_21"))
        {
            if (DataManager.Instance.GetClearBgEnding(1) == 0)
            {
                DataManager.Instance.SetClearBgEnding(1);
                DataManager.Instance.SetMainPageBgName("21");
            }
        }

        // Without this save the incremented count is lost.
        DataManager.Instance.SaveOutGameData(outGameData);

        
        // Invoke calls the method by its name, so renaming GoStartMainScene means changing this
        // string too.
        Invoke("GoStartMainScene", waitTime);
    }

    void GoStartMainScene()
    {
        SceneManagerComa.Instance.MoveScene(SceneManagerComa.E_SCENE_LEVEL.MAIN, null, SceneManagerComa.E_TARGET_POSITION.POS_0, 1.0f);
    }

    [SerializeField]
    float waitTime = 4.0f;
}
