/*
 * Holds a character's life, stamina and coin values plus hpDebuffList, filled with one None per
 * current life whenever the status is initialised. Both InitStatus overloads overwrite the limits
 * and rebuild the list. The five-value one refills life and stamina to max; the copying one keeps
 * the source's current values.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Status
{
    public int nMaxLife = 5;
    public int nMaxStamina = 100;

    public int nRunStaminaValue = 30;
    /// <summary>
    /// Neither InitStatus overload sets this, so it keeps its initial value of 50.
    /// </summary>
    public int nEvadeStaminaValue = 50;

    /// <summary>
    /// Per-tick amounts applied by CharStatus's recovery and drain coroutines; the drain value is
    /// negative.
    /// </summary>
    public int nPlusCureStamina = 1;
    public int nMinusCureStamina = -2;

    public int nCurLife;
    public int nCurStamina;
    public int nCurCoin;

    public List<Debuff.E_Debuff> hpDebuffList;

    public Status()
    {
        Init();
    }

    private void Init()
    {
        nCurLife = nMaxLife;
        nCurStamina = nMaxStamina;

        InitHpDebuffList();
    }

    //특정 객체, 몬스터 초기 스테이터스 설정 등
    public void InitStatus(int _nMaxLife, int _nMaxStamina, int _nRunStaminaValue, int _nPlusCureStamina, int _nMinusCureStamina)
    {
        nMaxLife = _nMaxLife;
        nMaxStamina = _nMaxStamina;

        nRunStaminaValue = _nRunStaminaValue;

        nPlusCureStamina = _nPlusCureStamina;
        nMinusCureStamina = _nMinusCureStamina;

        Init();
    }

    /// <summary>
    /// Clear keeps the same list object for existing holders; nCurLife 3 gives [None, None, None],
    /// and life 0 gives an empty list.
    /// </summary>
    private void InitHpDebuffList()
    {
        if(hpDebuffList == null)
        {
            hpDebuffList = new List<Debuff.E_Debuff>();
        }
        else
        {
            hpDebuffList.Clear();
        }

        for(int i = 0; i < nCurLife; i++)
        {
            hpDebuffList.Add(Debuff.E_Debuff.None);
        }
    }

    /// <summary>
    /// Current life and stamina are copied as they are, without clamping to the new limits; a null
    /// source only logs an error.
    /// </summary>
    public void InitStatus(Status _status)
    {
        if (_status != null)
        {

            nMaxLife = _status.nMaxLife;
            nMaxStamina = _status.nMaxStamina;

            nRunStaminaValue = _status.nRunStaminaValue;

            nPlusCureStamina = _status.nPlusCureStamina;
            nMinusCureStamina = _status.nMinusCureStamina;

            nCurLife = _status.nCurLife;
            nCurStamina = _status.nCurStamina;
            InitHpDebuffList();
        }
        else
        {
            Utility.LogError("_status Null");
        }
    }
}
