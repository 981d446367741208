/*
 * Shows and hides the in-game UI and its four menu groups. Showing the whole UI or the
 * middle-bottom menu also re-enables every button through MainGameUIButtonHandler.AllActiveButton.
 * Hiding leaves the buttons' state as it is.
 */
using UnityEngine;

public class MainGameUi : MonoBehaviour
{
    [SerializeField] GameObject goMiddleBottomMenu;
    [SerializeField] GameObject goLeftTopMenu;
    [SerializeField] GameObject goMiddleTopMenu;
    [SerializeField] GameObject goRightTopMenu;
    [SerializeField] MainGameUIButtonHandler mainGameUiBtnHandler;

	public void SetAllActive(bool isActive)
	{	
        gameObject.SetActive(isActive);

        if (isActive == true)
        {
            mainGameUiBtnHandler.AllActiveButton(true);
        }
    }

    public MainGameUIButtonHandler GetMainGameUiHandler()
    {
        return mainGameUiBtnHandler;
    }

    public void SetMiddleBottomActive(bool isActive)
	{
        if (goMiddleBottomMenu == null)
        {
            return;
        }

        goMiddleBottomMenu.SetActive(isActive);

        if (isActive == true)
        {
            mainGameUiBtnHandler.AllActiveButton(true);
        }
    }

    /// <summary>
    /// Each group setter ignores a null menu reference.
    /// </summary>
    public void SetLeftTopActive(bool isActive)
    {
        if (goLeftTopMenu == null)
            return;
        goLeftTopMenu.SetActive(isActive);
    }

    public void SetMiddleTopActive(bool isActive)
    {
        if (goMiddleTopMenu == null)
            return;
        goMiddleTopMenu.SetActive(isActive);
    }

    public void SetRightTopActive(bool isActive)
    {
        if (goRightTopMenu == null)
            return;
        goRightTopMenu.SetActive(isActive);
    }
}
