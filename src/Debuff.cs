/*
 * Runs a character debuff as a component on its own child object. A static factory picks a
 * subclass for the debuff type and wires in the character's status and the debuff's table row from
 * DBRoader. DebuffStart then shows the icon, calls the subclass start hook, turns on any extra
 * effect and launches a timed coroutine. The row decides how often the coroutine adds its value to
 * life or stamina and when the debuff ends, at which point it asks the status to remove the
 * debuff. End stops the coroutine, undoes the extra effect and calls the cure or non-cure hook.
 */
using UnityEngine;
using System.Collections;

public class Debuff : MonoBehaviour
{
    #region SET_DEBUFF
    /// <summary>
    /// Enum names are compared with the debuff table's DebuffType column in
    /// DBRoader.GetDebuffListDB_Row, so renaming a value breaks its row lookup.
    /// </summary>
    [System.Serializable]
    public enum E_Debuff
    {
        None = 0,
        Bleeding = 1,
        Blighted = 2,
        Dehydrated = 3,
        Focused = 4,
        Hidden = 5,
        Scared = 6,
        Stabled = 7,
        Terrified = 8,
        Thirsty = 9,  // 갈증
        Tired = 10,
        CanX = 11,
        Crouching = 12, // 응크린
    }

    public E_Debuff debuffType = E_Debuff.None;
    public DebuffIcon debuffIcon = null;

    protected CharStatus charStatus;
    protected Google2u.DebuffListRow debuffRow;

    public static Debuff GetDebuffInstance(CharStatus _charStatus, GameObject parentTarget, E_Debuff eDebuff, DebuffIcon debuffIcon)
    {
        Debuff _debuff = null;

        GameObject _go = NGUITools.AddChild(parentTarget);
        _go.name = eDebuff.ToString();

        // Crouching gets a DebuffSilent component, while None, Scared, Terrified and Tired fall to
        // the base class, whose hooks only log an error.
        switch (eDebuff)
        {
            case E_Debuff.Bleeding:
                {
                    _debuff = _go.AddComponent<DebuffBleeding>();
                }
                break;
            case E_Debuff.Blighted:
                {
                    _debuff = _go.AddComponent<DebuffBlighted>();
                }
                break;
            case E_Debuff.Dehydrated:
                {
                    _debuff = _go.AddComponent<DebuffDehydrated>();
                }
                break;
            case E_Debuff.Thirsty:
                {
                    _debuff = _go.AddComponent<DebuffThirsty>();
                }
                break;
            case E_Debuff.Hidden:
                {
                    _debuff = _go.AddComponent<DebuffHidden>();
                }
                break;
            case E_Debuff.Stabled:
                {
                    _debuff = _go.AddComponent<DebuffStabled>();
                }
                break;
            case E_Debuff.Focused:
                {
                    _debuff = _go.AddComponent<DebuffFocused>();
                }
                break;
            case E_Debuff.CanX:
                {
                    _debuff = _go.AddComponent<DebuffCanX>();
                }
                break;
            case E_Debuff.Crouching:
                {
                    _debuff = _go.AddComponent<DebuffSilent>();
                }
                break;
            default:
                {
                    _debuff = _go.AddComponent<Debuff>();
                }
                break;
        }

        if (_debuff != null)
        {
            _debuff.debuffType = eDebuff;
            _debuff.debuffIcon = debuffIcon;

            _debuff.charStatus = _charStatus;
            // Fetching the row goes through DBRoader.Instance, so the first debuff can create the
            // loader; every later step after DebuffStart assumes the row was found.
            _debuff.debuffRow = DBRoader.Instance.GetDebuffListDB_Row(eDebuff);
        }
        else
        {
            Utility.LogError("Not Use this Debuff" + eDebuff.ToString());
        }

        return _debuff;
    }

    public bool IsDebuffOverLap()
    {
        if (debuffRow == null)
        {
            return false;
        }

        return debuffRow.OverlapUse;
    }

    // 디버프 실행
    public void DebuffStart()
    {
        // 디버프 활성화
        if (this.debuffIcon != null)
        {
            this.debuffIcon.SetActive(this.debuffType, debuffRow);
        }

        StartEvent();

        this.SetEtcEffect(true);

        if (this.gameObject == null)
        {
            return;
        }

        // The coroutine is started by name only on an active, enabled object, since Unity cannot
        // start one on an inactive object. Starting it by name also lets End stop it.
        if (this.gameObject.activeSelf && this.enabled)
        {
            this.StartCoroutine("DebuffCoroutine");
        }
    }

    /// <summary>
    /// Turns a row-named extra effect on or off on the character. End calls it with false to undo
    /// what DebuffStart set, and unknown names do nothing.
    /// </summary>
    void SetEtcEffect(bool isActive)
    {
        switch (debuffRow.EtcEffectType)
        {
            case "StaminaNotDecrease":
                charStatus.SetNotMinusStaminaState(isActive);
                break;
            case "MaxLifeMinus":
                charStatus.SetMaxLifeMinusState(isActive);
                break;
            case "NotRun":
                charStatus.SetNotRunMode(isActive);
                break;
            case "None":
            default:
                break;
        }
    }

    // 디버프 Routine
    protected IEnumerator DebuffCoroutine()
    {
        int repeatCount = 0;
        bool isLoop = false;
        bool isStart = true;

        // With Count, RepeatCount ticks run, or ticks run forever while it is negative, and a
        // count of zero removes the debuff without a tick. Time ticks once. None starts no ticks
        // and never removes the debuff itself.
        switch (debuffRow.EndType)
        {
            case "Count":
                repeatCount = debuffRow.RepeatCount;
                if (repeatCount < 0)
                {
                    isLoop = true;
                }
                break;
            case "Time":
                repeatCount = 1;
                isLoop = false;
                break;
            case "None":
            default:
                isStart = false;
                isLoop = false;
                break;
        }

        while (isStart && repeatCount > 0 || isLoop)
        {
            yield return new WaitForSeconds(debuffRow.DurationTime);

            if (debuffRow.AddType.Equals("Hp"))
            {
                charStatus.SetAddLife(debuffRow.AddValue);
            }
            else if (debuffRow.AddType.Equals("Stamina"))
            {
                charStatus.AddStamina(debuffRow.AddValue);
            }

            // Stops on death or when the count reaches zero. With RepeatCount 3 and DurationTime
            // 2, the value is added at 2, 4 and 6 seconds, then the loop ends. A negative count is
            // never decremented, so only death ends it.
            if (charStatus.GetCurLife() <= 0 || repeatCount > 0 && --repeatCount == 0)
            {
                break;
            }
        }

        if (isStart)
        {
            charStatus.SetRemoveDebuff(this.debuffType, false);
        }

        yield return 0;
    }

    protected virtual void StartEvent()
    {
        Utility.LogError("Not Use Default Debuff");
    }
    #endregion

    #region End_DEBUFF
    /// <summary>
    /// Requires debuffIcon to be set: a cure fades the icon out, and any other ending removes it at
    /// once.
    /// </summary>
    public void End(bool isCure)
    {
        this.StopCoroutine("DebuffCoroutine");

        SetEtcEffect(false);

        if (isCure)
        {
            EndCureEvent();
            debuffIcon.FadeOutRemove();
        }
        else
        {
            EndNotCureEvent();
            debuffIcon.RemoveObject();
        }
    }

    protected virtual void EndNotCureEvent()
    {
        Utility.LogError("Not Use Default Debuff");
    }

    protected virtual void EndCureEvent()
    {
        Utility.LogError("Not Use Default Debuff");
    }
    #endregion
}
