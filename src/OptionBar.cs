/*
 * Drives one option row that either cycles through a list of texts or sets a fill bar between 0
 * and 1, depending on whether SetInitText or SetInitBar was called. Input is accepted only after
 * SetInputKey(true), which also brightens the controls. While input is on, Update handles arrow
 * dragging, the text-step delay and the left and right keys, and the arrow buttons go through
 * SetBarLeft and SetBarRight. Value changes call the callback given to SetUpdateEvent, and owners
 * read results back through GetSelectTextValue or GetSelectBarFillValue. Clicks on a row without
 * input are forwarded to the parent OptionUiManager with the object given to SetSelectText.
 */
using UnityEngine;
using System;

public class OptionBar : MonoBehaviour
{
    [SerializeField]
    private UILabel labelSelectText;
    [SerializeField]
    private GameObject goSelectBar;
    [SerializeField]
    private UISprite uiSpriteBar;
    [SerializeField]
    private UISprite uiBackSpriteBar;
    [SerializeField]
    private Transform tmLeftArrowTarget;
    [SerializeField]
    private Transform tmRightArrowTarget;
    [SerializeField]
    private Transform tmArrow;

    [SerializeField]
    private UISprite spriteLeftArrow;
    [SerializeField]
    private UISprite spriteRightArrow;

    private GameObject goSelectText;
    private string[] selectTextArray = null;
    /// <summary>
    /// Steps added to selectTextValue. A label click always steps right.
    /// </summary>
    private const int textRightValue = 1;
    private const int textLeftValue = -1;

    /// <summary>
    /// Delay between text steps, counted down by inputDelayReduceValue once per frame, so the
    /// default 0.1 allows one step roughly every ten frames.
    /// </summary>
    [SerializeField]
    private float inputDelayTime = 0.1f;
     const float inputDelayReduceValue = 0.01f;
    private float inputWaitTime = 0f;

    /// <summary>
    /// Bar change per key press or arrow click, so 100 steps cover the whole bar.
    /// </summary>
    private float barAddValue = 0.01f;

    /// <summary>
    /// True while this row has input. It gates Update, the arrow buttons and label steps.
    /// </summary>
    private bool isInputCheck = false;
    private int selectTextValue;
    private float barFillValue;

    private bool arrowPress;

    private Color activeColor = Color.white;
    private Color dimColor = Color.gray;

    public enum E_OptionType
    {
        TEXT,
        BAR
    }

    private E_OptionType _optionType = E_OptionType.BAR;
    private Utility.EventFunc updateFunc;
    public void SetUpdateEvent(Utility.EventFunc eventFunc)
    {
        updateFunc = eventFunc;
    }

    public void SetSelectText(GameObject go)
    {
        goSelectText = go;
    }
    /// <summary>
    /// Button messages are wired only when both arrow sprites are set. The label is wired to
    /// LabelClick with two extra values passed to Utility.SetButtonMessage.
    /// </summary>
    private void Start()
    {
        UIButtonMessage leftArrowMsg =  spriteLeftArrow.GetComponent<UIButtonMessage>();

        if (spriteLeftArrow == null || spriteRightArrow == null)
        {
            return;
        }
        Utility.SetButtonMessage(spriteLeftArrow.gameObject, this.gameObject, "SetBarLeft", UIButtonMessage.Trigger.OnClick);
        Utility.SetButtonMessage(spriteRightArrow.gameObject, this.gameObject, "SetBarRight", UIButtonMessage.Trigger.OnClick);
        Utility.SetButtonMessage(tmArrow.gameObject, this.gameObject, "ArrowPress", UIButtonMessage.Trigger.OnPress);

        Utility.SetButtonMessage(this.labelSelectText.gameObject, this.gameObject, "LabelClick", UIButtonMessage.Trigger.OnClick, 6.0f, 1.2f);

    }

    /// <summary>
    /// A click first asks the manager to select this row. Only a row that already has input steps
    /// its text forward, wrapping at the end.
    /// </summary>
    private void LabelClick()
    {
        ClickActiveEvent();
        if (isInputCheck == false)
        {
            return;
        }
         
        SetLabelText(textRightValue);
    }

    /// <summary>
    /// Marks a drag as started. UpdateDragArrow follows the mouse until the button is released.
    /// </summary>
    private void ArrowPress()
    {
        if (arrowPress == false)
        {
            arrowPress = true;
        }

        ClickActiveEvent();
    }
 
    /// <summary>
    /// Only a row without input that has a select-text object forwards the click, so clicking the
    /// row that already has input does not select it again.
    /// </summary>
    private void ClickActiveEvent()
    {
        if (isInputCheck == false && goSelectText != null)
        {
            OptionUiManager optionUiManager = base.gameObject.GetComponentInParent<OptionUiManager>();
            if (optionUiManager == null)
            {
                return;
            }
            optionUiManager.ClickBtn(goSelectText);
        }
    }

    /// <summary>
    /// Moves the arrow to the mouse X in world space, keeping the arrow's own Y and Z, then turns
    /// its local X into a rate along the track. With the left target at 0 and the right at 200,
    /// local X 50 gives 0.25. SetSpriteBar clamps that rate and puts the arrow back on the track if
    /// it was dragged past an end.
    /// </summary>
    private void UpdateDragArrow()
    {
        if (arrowPress == false)
        {
            return;
        }
        if (Input.GetMouseButtonUp(0))
        {
            arrowPress = false;
            return;
        }

        // The camera is looked up by name on every frame of a drag. If it is not found, the frame
        // is skipped.
        GameObject goUICamera = GameObject.Find("UICamera");
        if (goUICamera == null)
        {
            return;
        }
        Vector3 mousePos = goUICamera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);

        mousePos = new Vector3(mousePos.x, tmArrow.position.y, tmArrow.position.z);

        float totalOffset = tmRightArrowTarget.localPosition.x - tmLeftArrowTarget.localPosition.x;
 
        tmArrow.position = mousePos;

        float rateValue = (tmArrow.localPosition.x - tmLeftArrowTarget.localPosition.x) / totalOffset;

        barFillValue = Mathf.Clamp01(rateValue);
        SetSpriteBar(rateValue);
    }

    public int GetSelectTextValue()
    {
        return selectTextValue;
    }

    public float GetSelectBarFillValue()
    {
        return barFillValue;
    }

    /// <summary>
    /// Turning input off also ends any drag in progress.
    /// </summary>
    public void SetInputKey(bool isInputKey)
    {
        isInputCheck = isInputKey;

        if (isInputCheck)
        {
            SetBtnColor(activeColor);
        }
        else
        {
            arrowPress = false;
            SetBtnColor(dimColor);
        }
    }

    private void SetBtnColor(Color color)
    {
        spriteLeftArrow.color = color;
        spriteRightArrow.color = color;
        tmArrow.GetComponent<UISprite>().color = color;

        uiSpriteBar.color = color;
        labelSelectText.color = color;
    }

    /// <summary>
    /// Switches to text mode. On a null or empty array it logs an error and returns, leaving the
    /// row in text mode.
    /// </summary>
    public void SetInitText(string[] textArray, int selectValue)
    {
        labelSelectText.gameObject.SetActive(true);
        goSelectBar.SetActive(false);

        selectTextArray = textArray;
        _optionType = E_OptionType.TEXT;

        if (selectTextArray == null || selectTextArray.Length == 0)
        {
            Utility.LogError("SelectTextArray null or selectValue error");
            return;
        }

        selectTextValue = selectValue;
        labelSelectText.text = selectTextArray[selectTextValue];
        // Both init methods leave input off until SetInputKey(true) is called.
        isInputCheck = false;
    }
    /// <summary>
    /// Steps through the texts with wraparound. With three texts, index 2 plus 1 becomes 0, and
    /// index 0 minus 1 becomes 2. A step arriving while inputWaitTime is above zero is dropped, and
    /// each accepted step restarts the delay.
    /// </summary>
    private void SetLabelText(int addValue)
    {
        if (selectTextArray == null ||selectTextArray.Length == 0)
        {
            return;
        }

        if (inputWaitTime > 0)
        {
            return;
        }
        inputWaitTime = inputDelayTime;
 
        selectTextValue += addValue;

        if (selectTextValue < 0)
        {
            selectTextValue = selectTextArray.Length - 1;
        }
        else if (selectTextValue > selectTextArray.Length - 1)
        {
            selectTextValue = 0;
        }
        labelSelectText.text = selectTextArray[selectTextValue];

        if (updateFunc != null)
        {
            updateFunc();
        }
    }

    /// <summary>
    /// Unlike text steps, bar steps have no delay between them.
    /// </summary>
    private void SetSpriteBarAdd(float addValue)
    {
        barFillValue += addValue;
        if (barFillValue < 0)
        {
            barFillValue = 0;
        }
        else if (barFillValue > 1.0f)
        {
            barFillValue = 1.0f;
        }

        SetSpriteBar(barFillValue);
    }

    /// <summary>
    /// Clamps the rate, sets the fill, and places the arrow the same fraction of the way from the
    /// left target to the right one: left at -100, right at 100 and rate 0.5 give X 0. It calls the
    /// update callback, including during SetInitBar.
    /// </summary>
    private void SetSpriteBar(float rate)
    {
        if (rate < 0)
        {
            rate = 0f;
        }
        else if (rate > 1)
        {
            rate = 1;
        }
        uiSpriteBar.fillAmount = rate;

        float totalOffset = tmRightArrowTarget.localPosition.x - tmLeftArrowTarget.localPosition.x;

        Vector3 arrowLocalPos = new Vector3(tmLeftArrowTarget.localPosition.x + (totalOffset * rate), tmLeftArrowTarget.localPosition.y, tmLeftArrowTarget.localPosition.z);

        tmArrow.localPosition = arrowLocalPos;
        

        if (updateFunc != null)
        {
            updateFunc();
        }
    }

    public void SetBarRight()
    {
        if (isInputCheck == false)
        {
            return;
        }
        switch (_optionType)
        {
            case E_OptionType.TEXT:
                SetLabelText(textRightValue);
                break;
            case E_OptionType.BAR:
                SetSpriteBarAdd(barAddValue);
                break;
        }
    }

    public void SetBarLeft()
    {
        if (isInputCheck == false)
        {
            return;
        }
        switch (_optionType)
        {
            case E_OptionType.TEXT:
                SetLabelText(textLeftValue);
                break;
            case E_OptionType.BAR:
                SetSpriteBarAdd(-barAddValue);
                break;
        }
    }

    public void SetInitBar(float value)
    {
        _optionType = E_OptionType.BAR;
        labelSelectText.gameObject.SetActive(false);
        goSelectBar.SetActive(true);
        barFillValue = value;
        SetSpriteBar(barFillValue);
        isInputCheck = false;

    }
    /// <summary>
    /// When both keys report input in the same frame, right takes priority.
    /// </summary>
    private void Update()
    {
        if (isInputCheck == false)
        {
            return;
        }
        UpdateDragArrow();

        if (inputWaitTime > 0)
        {
            // The delay counts down per frame, not per second, and only while input is on.
            inputWaitTime -= inputDelayReduceValue;
        }

        if (SettingManager.PlayerInstance().OnRightKeyMenu(false))
        {
            SetBarRight();
        }
        else if (SettingManager.PlayerInstance().OnLeftKeyMenu(false))
        {
            SetBarLeft();
        }
    } 
}
