/*
 * Displays one save slot in four states. A filled slot shows title, time and top text (Init),
 * SetEmptySlot shows the empty-slot background, SetSelectEmpty shows the empty message, and
 * SetOverwriteSave shows an overwrite prompt with yes and no. Init also wires the yes and no
 * labels to the scene's SaveUiManager for hover and click. An arrow transform passed in by the
 * caller is placed beside yes or no, and the choice is kept in isSelectYes for IsSelectYesBtn.
 */
using UnityEngine;

public class SaveDataUi : MonoBehaviour
{
    [SerializeField]
    private UILabel labelTitle;

    [SerializeField]
    private UILabel labelTime;

    [SerializeField]
    private UILabel labelTop;

    [SerializeField]
    private UILabel labelEmpty;

    [SerializeField]
    private UILabel labelYes;

    [SerializeField]
    private UILabel labelNo;

    [SerializeField]
    private UISprite bgSprite;

    /// <summary>
    /// Set by SetYesArrow and SetNoArrow; false until one of them runs.
    /// </summary>
    private bool isSelectYes;

    private string saveEmptyId = "S_S_15";

    private string saveOverWriteCheckId = "S_S_16";

    private string yesId = "S_S_17";

    private string noId = "S_S_18";

    private string spriteNameNotEmpty = "Saveslot";

    private string spriteNameEmpty = "Saveslot_empty";

    /// <summary>
    /// True at the start and after SetEmptySlot, false after Init; SetSelectEmpty and
    /// SetOverwriteSave leave it unchanged.
    /// </summary>
    private bool isEmptyData = true;

    /// <summary>
    /// ShowDataReset runs first so the labels are visible and labelTop is cleared before the new
    /// texts are set.
    /// </summary>
    public void Init(string _title, string _time, string _top)
    {
        this.ShowDataReset();
        this.labelTitle.text = _title;
        this.labelTop.text = _top;
        this.labelTime.text = _time;
        this.bgSprite.spriteName = this.spriteNameNotEmpty;
        this.bgSprite.MakePixelPerfect();
        this.isEmptyData = false;
        // Hovering yes or no selects it, and clicking either one runs ClickOverWrite on the save
        // UI manager.
        this.SetButtonMessage(this.labelYes.gameObject, "SetOverwriteSelectYes", UIButtonMessage.Trigger.OnMouseOver);
        this.SetButtonMessage(this.labelYes.gameObject, "ClickOverWrite", UIButtonMessage.Trigger.OnClick);
        this.SetButtonMessage(this.labelNo.gameObject, "SetOverwriteSelectNo", UIButtonMessage.Trigger.OnMouseOver);
        this.SetButtonMessage(this.labelNo.gameObject, "ClickOverWrite", UIButtonMessage.Trigger.OnClick);
        UIButtonScale yesButtonScale = this.labelYes.gameObject.GetComponent<UIButtonScale>();
        UIButtonScale noButtonScale = this.labelNo.gameObject.GetComponent<UIButtonScale>();
        if (yesButtonScale == null)
        {
            this.labelYes.gameObject.AddComponent<UIButtonScale>();
        }
        if (noButtonScale == null)
        {
            noButtonScale = this.labelNo.gameObject.AddComponent<UIButtonScale>();
        }
    }

    /// <summary>
    /// Adds a UIButtonMessage for funcName unless the object already has one with that function
    /// name, so calling Init again does not stack duplicates; the trigger is not compared. If the
    /// scene has no SaveUiManager, the message gets no target.
    /// </summary>
    private void SetButtonMessage(GameObject targetGo, string funcName, UIButtonMessage.Trigger trigger)
    {
        SaveUiManager saveUiManager = Object.FindObjectOfType<SaveUiManager>();
        UIButtonMessage[] components = targetGo.GetComponents<UIButtonMessage>();
        UIButtonMessage result = null;
        if (components != null)
        {
            result = System.Linq.Enumerable.FirstOrDefault<UIButtonMessage>(components, (UIButtonMessage t) => t.functionName.Equals(funcName));
            if (result != null)
            {
                return;
            }
        }
        result = targetGo.AddComponent<UIButtonMessage>();
        result.functionName = funcName;
        result.trigger = trigger;
        if (saveUiManager != null)
        {
            result.target = saveUiManager.gameObject;
        }
        // A collider is added when missing because NGUI delivers hover and click events through
        // colliders; its size is 1.5 by 1.5 by 1 in local units.
        if (result.gameObject.GetComponent<BoxCollider>() == null)
        {
            BoxCollider boxCollider = result.gameObject.AddComponent<BoxCollider>();
            boxCollider.size = new Vector3(1.5f, 1.5f, 1f);
        }
    }

    /// <summary>
    /// Clears the labelTop text, so any later state that shows labelTop must set its text.
    /// </summary>
    public void ShowDataReset()
    {
        this.labelEmpty.gameObject.SetActive(false);
        this.labelTitle.gameObject.SetActive(true);
        this.labelTop.gameObject.SetActive(true);
        this.labelTime.gameObject.SetActive(true);
        this.labelYes.gameObject.SetActive(false);
        this.labelNo.gameObject.SetActive(false);
        this.labelTop.text = string.Empty;
    }

    /// <summary>
    /// Shows the empty message on the filled-slot background; isEmptyData is not changed.
    /// </summary>
    public void SetSelectEmpty()
    {
        this.labelEmpty.gameObject.SetActive(true);
        this.labelTitle.gameObject.SetActive(false);
        this.labelTop.gameObject.SetActive(false);
        this.labelTime.gameObject.SetActive(false);
        this.labelYes.gameObject.SetActive(false);
        this.labelNo.gameObject.SetActive(false);
        this.labelEmpty.text = DBRoader.Instance.GetText(this.saveEmptyId);
        this.bgSprite.spriteName = this.spriteNameNotEmpty;
        this.bgSprite.MakePixelPerfect();
    }

    public bool IsEmpty()
    {
        return this.isEmptyData;
    }

    public void SetEmptySlot()
    {
        this.labelEmpty.gameObject.SetActive(false);
        this.labelTitle.gameObject.SetActive(false);
        this.labelTop.gameObject.SetActive(false);
        this.labelTime.gameObject.SetActive(false);
        this.labelYes.gameObject.SetActive(false);
        this.labelNo.gameObject.SetActive(false);
        this.bgSprite.spriteName = this.spriteNameEmpty;
        this.bgSprite.MakePixelPerfect();
        this.isEmptyData = true;
    }

    public void SetOverwriteSave()
    {
        this.labelEmpty.gameObject.SetActive(false);
        this.labelTitle.gameObject.SetActive(false);
        this.labelTop.gameObject.SetActive(true);
        this.labelTime.gameObject.SetActive(false);
        this.labelYes.gameObject.SetActive(true);
        this.labelNo.gameObject.SetActive(true);
        this.labelTop.text = DBRoader.Instance.GetText(this.saveOverWriteCheckId);
        this.labelYes.text = DBRoader.Instance.GetText(this.yesId);
        this.labelNo.text = DBRoader.Instance.GetText(this.noId);
        this.bgSprite.spriteName = this.spriteNameNotEmpty;
        this.bgSprite.MakePixelPerfect();
    }

    public void SetYesArrow(Transform tmArrow)
    {
        if (this.labelYes == null)
        {
            return;
        }
        // The arrow joins the label's parent so both use the same local space, then it is placed
        // to the left of the yes label.
        tmArrow.parent = this.labelYes.transform.parent;
        float arrowX = this.GetArrowX(this.labelYes);
        tmArrow.localPosition = new Vector3(this.labelYes.transform.localPosition.x + arrowX, this.labelNo.transform.localPosition.y + 5f, this.labelYes.transform.localPosition.z - 5f);
        this.isSelectYes = true;
    }

    /// <summary>
    /// Gives an offset to the left of the label's center equal to half its text width plus 20; for
    /// example, a width of 60 gives -(30 + 20) = -50.
    /// </summary>
    private float GetArrowX(UILabel label)
    {
        return -(Utility.GetUiLabelTextSizeWidth(label) * 0.5f + 20f);
    }

    public void SetNoArrow(Transform tmArrow)
    {
        if (this.labelNo == null)
        {
            return;
        }
        tmArrow.parent = this.labelNo.transform.parent;
        float arrowX = this.GetArrowX(this.labelNo);
        tmArrow.localPosition = new Vector3(this.labelNo.transform.localPosition.x + arrowX, this.labelNo.transform.localPosition.y + 5f, this.labelNo.transform.localPosition.z - 5f);
        this.isSelectYes = false;
    }

    /// <summary>
    /// Tells the caller which choice the arrow was last placed on.
    /// </summary>
    public bool IsSelectYesBtn()
    {
        return this.isSelectYes;
    }
}
