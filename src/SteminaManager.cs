/*
 * Shows a stamina value as a fill bar and colours it for warnings. Init sets the scale and the
 * first fill and picks red or white. UpdateValue refreshes the fill. SetBarSwitching starts a red
 * pulse that SetBarNormal or SetBarRed cancel, and isCoroutine keeps a second pulse from starting
 * while one runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SteminaManager : MonoBehaviour
{
    [SerializeField]
    private UISprite spriteStemina;
    [SerializeField]
    private UISprite spriteSP;

    [SerializeField]
    private float colorSwitchingDelay = 0.5f;

    private float maxValue = 1f;
    private float minValue = 0f;

    /// <summary>
    /// Compared with raw stamina, not with the fill ratio, and only in Init.
    /// </summary>
    private float warningValue = 0f;

    private float prevFillValue = 0f;

    #region Class
    enum E_STEMINA_STATE
    {
        NORMAL = 0,
        WARNING,
    }
    #endregion

    private bool isCoroutine = false;

    public void Init(float currentStemina, float maxStemina, float minStemina, float warningStemina)
    {
        maxValue = maxStemina;
        minValue = minStemina;
        // For example, 30 of 100 gives a fill of 0.3; with a warning value of 40 the bar starts
        // red, since 40 > 30.
        prevFillValue = currentStemina / maxStemina;
        spriteStemina.fillAmount = prevFillValue;

        warningValue = warningStemina;

        if (warningStemina > currentStemina)
        {
            SetBarRed();
        }
        else
        {
            SetBarNormal();
        }
    }
    public void UpdateValue(float curStemina)
    {
        // Uses the same ratio as Init. An unchanged value leaves the sprite alone.
        float curValue = curStemina / maxValue;
        if (prevFillValue == curValue)//Skip
            return;

        spriteStemina.fillAmount = curValue;
        prevFillValue = curValue;
    }
    public void SetBarNormal()
    {
        StopSwiching();
        SetBarColor(E_STEMINA_STATE.NORMAL);
    }
    public void SetBarRed()
    {
        StopSwiching();
        SetBarColor(E_STEMINA_STATE.WARNING);
    }
    public void SetBarSwitching()
    {
        StartCoroutine("SwitchingCoroutine");
    }
    private void StopSwiching()
    {
        StopCoroutine("SwitchingCoroutine");
        isCoroutine = false;
    }
    IEnumerator SwitchingCoroutine()
    {
        // A second start while a pulse runs ends at once. StopSwiching clears the flag.
        if (!isCoroutine)
        {
            isCoroutine = true;
            float colorAddValue = 0.1f;
            float colorValue = 1f;


            while (true)
            {
                // Green and blue drop by 0.1 per tick to about 0 and climb back, so the bar pulses
                // between white and red about every 20 ticks until it is stopped.
                while (colorValue > 0f)
                {
                    spriteStemina.color = new Color(1f, colorValue, colorValue, 1);
                    colorValue -= colorAddValue;
                    yield return new WaitForSeconds(0.01f);
                }

                while (colorValue < 1f)
                {
                    spriteStemina.color = new Color(1f, colorValue, colorValue, 1);
                    colorValue += colorAddValue;
                    yield return new WaitForSeconds(0.01f);
                }
            }
        }
        yield return 0;
    }
    private void SetBarColor(E_STEMINA_STATE eState)
    {
        if (spriteStemina == null)
            return;

        if (eState == E_STEMINA_STATE.NORMAL)
        {
            spriteStemina.color = Color.white;
            spriteSP.color = Color.white;
        }
        else if (eState == E_STEMINA_STATE.WARNING)
        {
            spriteStemina.color = Color.red;
            spriteSP.color = Color.red;
        }
    }
}
