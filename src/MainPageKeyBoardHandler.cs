/*
 * Each frame, turns menu key presses into ArrowSelecter moves while the selecter accepts input.
 * The else-if chain handles at most one key per frame: up first, then down, then interaction.
 */
using UnityEngine;

public class MainPageKeyBoardHandler : MonoBehaviour
{
    private ArrowSelecter arrowSelecter = null;

    private void Start()
    {
        arrowSelecter = GetComponent<ArrowSelecter>();
    }

    private void Update()
    {
        if (arrowSelecter == null)
        {
            return;
        }

        if (!arrowSelecter.IsButtonControlPossible())
            return;

        if (SettingManager.PlayerInstance().OnUpKeyMenu(true))
        {
            arrowSelecter.ArrowUp();
        }
        else if (SettingManager.PlayerInstance().OnDownKeyMenu(true))
        {
            arrowSelecter.ArrowDown();
        }
        else if (SettingManager.PlayerInstance().OnInteractionKey(true))
        {
            arrowSelecter.ArrowSelect();
        }
    }
}
