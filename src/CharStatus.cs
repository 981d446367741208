/*
 * Tracks one character's life, stamina and per-heart debuff marks, and for a player mirrors every
 * change into the life, stamina and coin displays. Init builds a fresh Status and resets the
 * flags. The five-argument Init also wires the display managers, which stay null until it runs.
 * Life changes go through SetAddLife, which keeps Status.hpDebuffList in step with the heart
 * count, redraws the hearts through LifeShowCoroutine and checks for game over. Stamina is stepped
 * every staminaAddSecond by two named coroutines, each of which stops the other when started,
 * through AddStamina, whose plus and minus events drive the bar, looping sounds and the CanX
 * debuff.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharStatus : MonoBehaviour
{

    /// <summary>
    /// GetStatus hands out this same object, so callers see and share every later change made here.
    /// </summary>
    [SerializeField] Status _status;

    public float fBaseSpeed = 0;

    /// <summary>
    /// Seconds between ticks of both stamina coroutines; with the default 0.1 and nPlusCureStamina
    /// 1, recovery runs at about 10 points per second.
    /// </summary>
    [SerializeField] float staminaAddSecond = 0.1f;

    /// <summary>
    /// GameOverCoroutine plays the game-over sound after this delay and opens the game-over UI
    /// playerGameOverUiDelay later, 0.8 + 0.4 = 1.2 seconds by default.
    /// </summary>
    [SerializeField] float playerDeadSoundDelay = 0.8f;
    [SerializeField] float playerGameOverUiDelay = 0.4f;

    [SerializeField] int reduceStairStamina = -30; //계단계산 스테미너 소모
    [SerializeField] int reduceEvadeStamina = -50; //회피계산 스테미너 소모
    /// <summary>
    /// Replaces nMinusCureStamina as the per-tick drain in SetDecreaseStamina while CharControl
    /// reports a hold, so the drain becomes -1 instead of the default -2.
    /// </summary>
    [SerializeField] int reduceHoldStamina = -1; //홀드중 스테미너 소모량


    private DebuffStatus debuffStatus;


    /// <summary>
    /// Recomputed by ResetStaminaState, cleared together with isEvadePossible when stamina hits 0,
    /// and set again by the recovery coroutine once the matching threshold is reached.
    /// </summary>
    bool isRunPossible = true; //스테미너 제한에따라서 뛰는 기능체크
    bool isEvadePossible = true; //스테미너 제한에따라서 회피 기능체크

    private LifeManager lifeDisplayManager;
    private SteminaManager steminaDisplayManager;
    private CoinManager coinDisplayManager;

    /// <summary>
    /// Gates the display, sound and game-over code; for a non-player the display managers are never
    /// assigned.
    /// </summary>
    private bool isPlayer;

    /// <summary>
    /// Subtracted in GetCurLife and GetCurMaxLife while isMaxLifeMinusState is set; the stored life
    /// is not changed.
    /// </summary>
    private const int BlightedAddValue = -1;
    private bool isStaminaNotDecrease; //스테미너감소 0 불가
    private bool isMaxLifeMinusState; // 해당행동으로 -1 생명주면서 MaxLife도 변경상태

    /// <summary>
    /// Overrides isRunPossible in IsRunPossible, so running is refused even with enough stamina.
    /// </summary>
    private bool isNotRunMode;

    [SerializeField]
    private bool isUnbeatableMode;

    /// <summary>
    /// An existing DebuffStatus component is reused rather than replaced; only the status values
    /// and the flags start over.
    /// </summary>
    public void Init()
    {
        _status = new Status();
        SetDebuffComponent();

        isHeartBeatSound = false;
        isHeavyBreathingSound = false;

        isRunPossible = true;
        isEvadePossible = true;

        isStaminaNotDecrease = false;
        isMaxLifeMinusState = false;

        isNotRunMode = false;
        isUnbeatableMode = false;
    }

    public bool GetUnbeatableMode()
    {
        return isUnbeatableMode;
    }

    //특정 객체, 몬스터 초기 스테이터스 설정 등
    public void Init(Status status)
    {
        // The base reset runs first so the copied status overwrites the defaults rather than the
        // other way round.
        Init();

        if (status != null)
        {
            // Copies limits and current values and rebuilds hpDebuffList with one None per copied
            // current life.
            _status.InitStatus(status);
        }
    }


    /// <summary>
    /// The status argument is read directly for the display values, so a player call needs a
    /// non-null one.
    /// </summary>
    public void Init(Status status, bool isPlayer, LifeManager lifeManager, SteminaManager steminaManager, CoinManager coinManager)
    {
        Init(status);

        this.isPlayer = isPlayer;

        if (isPlayer == true)
        {
            //생명
            this.lifeDisplayManager = lifeManager;
            this.lifeDisplayManager.SetLife(status.nCurLife);
            //스테미너
            this.steminaDisplayManager = steminaManager;
            this.steminaDisplayManager.Init(status.nCurStamina, status.nMaxStamina, 0f, status.nRunStaminaValue);
            //코인
            this.coinDisplayManager = coinManager;
            this.coinDisplayManager.Init();
            // Draws the heart marks from the just-rebuilt list, so every heart starts plain.
            ResetHpDebuffDisplay();
        }
    }

    /// <summary>
    /// Brings both ability flags in line with current stamina, e.g. stamina 40 with run 30 and
    /// evade 50 gives run true, evade false; then starts heavy breathing when CanX is active or the
    /// heartbeat otherwise, each only once thanks to its flag.
    /// </summary>
    public void ResetStaminaState()
    {
        isRunPossible = CheckRunPossibleStamina();
        isEvadePossible = CheckEvadePossibleStamina();
        // Below the run or the evade threshold the looping sound is started again.
        if ((_status.nCurStamina < _status.nRunStaminaValue) || (_status.nCurStamina < _status.nEvadeStaminaValue))
        {
            if (debuffStatus.GetDebuff(Debuff.E_Debuff.CanX) == true && (isHeavyBreathingSound == false))
            {
                isHeavyBreathingSound = true;
                AudioManager.Instance.AddEffectBgmAndPlay(AudioManager.E_FxSound.HEAVY_BREATHING, AudioManager.E_SoundType.FX);
            }
            else if (debuffStatus.GetDebuff(Debuff.E_Debuff.CanX) == false && isHeartBeatSound == false)
            {
                isHeartBeatSound = true;
                AudioManager.Instance.AddEffectBgmAndPlay(AudioManager.E_FxSound.HEARTBEAT, AudioManager.E_SoundType.FX);
            }
        }
    }

    public Status GetStatus()
    {
        return _status;
    }

    /// <summary>
    /// DebuffStatus.Init is called only when the component had to be added here, with the debuff UI
    /// transform from StatusManager and this CharStatus.
    /// </summary>
    private void SetDebuffComponent()
    {
        debuffStatus = this.gameObject.GetComponent<DebuffStatus>();

        if (debuffStatus == null)
        {
            debuffStatus = this.gameObject.AddComponent<DebuffStatus>();

            //Debuff 코드 넣기
            debuffStatus.Init(StatusManager.Instance.GetDebuffUiTransform(), this);
        }
    }


    public bool IsRunPossible()
    {
        if (IsNotRunMode())
        {
            return false;
        }
        return isRunPossible;
    }

    public bool IsEvadePossible()
    {
        return isEvadePossible;
    }

    /// <summary>
    /// Marks one heart with a debuff while keeping the entry count equal to the life count. Nothing
    /// happens for a null or empty list or a debuff already present. A None in slot 0 is simply
    /// overwritten. Otherwise the first None is removed and the debuff inserted at the front, or
    /// just behind a Blighted in slot 0. Example: [Bleeding, None, None] plus Blighted gives
    /// [Blighted, Bleeding, None].
    /// </summary>
    private void SetAddHpDebuffList (Debuff.E_Debuff eDebuff)
    {
        if (this._status.hpDebuffList == null)
        {
            return;
        }

        if (this._status.hpDebuffList.Count == 0)
        {
            return;
        }

        if (this._status.hpDebuffList.Contains(eDebuff))
        {
            return;
        }

        int nAddIndex = 0;

        if (this._status.hpDebuffList[nAddIndex] == Debuff.E_Debuff.None)
        {
            this._status.hpDebuffList[nAddIndex] = eDebuff;
            return;
        }

        if (_status.hpDebuffList.Count > 0)
        {
            // Dropping one None before the insert keeps the list length unchanged.
            for (int i = 0; i < _status.hpDebuffList.Count; i++)
            {
                if (_status.hpDebuffList[i] == Debuff.E_Debuff.None)
                {
                    _status.hpDebuffList.RemoveAt(i);
                    break;
                }
            }
        }

        //출혈 -> 오염
        if (this._status.hpDebuffList[nAddIndex] == Debuff.E_Debuff.Blighted)
        {
            // Blighted keeps the front slot; the new debuff goes directly behind it.
            this._status.hpDebuffList.Insert(nAddIndex + 1, eDebuff);
        }
        else
        {
            this._status.hpDebuffList.Insert(0, (eDebuff));
        }
    }

    /// <summary>
    /// Removes the first occurrence of the debuff and appends None at the end, so the count is
    /// unchanged and the remaining marks slide forward: [Blighted, Bleeding, None] minus Blighted
    /// gives [Bleeding, None, None].
    /// </summary>
    private void SetRemoveHpDebuffList(Debuff.E_Debuff eDebuff, bool isHpRemove)
    {
        if (this._status.hpDebuffList == null)
        {
            return;
        }

        if (this._status.hpDebuffList.Count == 0)
        {
            return;
        }
        if (this._status.hpDebuffList.Contains(eDebuff) == false)
        {
            return;
        }

        try
        {
            int nIndex = _status.hpDebuffList.IndexOf(eDebuff);

            if ((_status.hpDebuffList.Count > nIndex) && (nIndex >= 0))
            {
                _status.hpDebuffList.RemoveAt(nIndex);
                _status.hpDebuffList.Add(Debuff.E_Debuff.None);
            }
        }
        catch (UnityException e)
        {
            Utility.LogError(e.ToString());
        }
    }

    public DebuffStatus GetDebuffState()
    {
        return debuffStatus;
    }

    /// <summary>
    /// Redraws heart i from hpDebuffList[i]: bleeding, blighted, or plain for None and any other
    /// value. It uses lifeDisplayManager directly, so it needs the player Init first. The list
    /// contents are logged.
    /// </summary>
    public void ResetHpDebuffDisplay()
    {
        if (this._status.hpDebuffList == null)
        {
            return;
        }

        string strListCount = "hpDebuffListCount : " + _status.hpDebuffList.Count;
        for (int i = 0; i < _status.hpDebuffList.Count; i++)
        {
            var eDebuff = _status.hpDebuffList[i];
            switch (eDebuff)
            {
                case Debuff.E_Debuff.Bleeding:
                    lifeDisplayManager.SetLifeBleed(i);
                    break;
                case Debuff.E_Debuff.Blighted:
                    lifeDisplayManager.SetLifeBlighted(i);
                    break;
                case Debuff.E_Debuff.None:
                default:
                    lifeDisplayManager.SetLifeOriginal(i);
                    break;
            }
            strListCount += string.Format(" [{0} / {1}]", i, _status.hpDebuffList[i].ToString());
        }

        Utility.Log(strListCount);
    }

    //DeBuff 추가
    public bool SetAddDebuff(Debuff.E_Debuff eDebuff)
    {
        if (debuffStatus == null)
        {
            return false;
        }

        bool result = debuffStatus.AddDebuff(eDebuff);
        if (result && isPlayer)
        {
            CheckGameOver();
        }

        return result;
    }

    //Debuff 제거
    public bool SetRemoveDebuff(Debuff.E_Debuff eDebuff, bool isCure)
    {
        if (debuffStatus == null)
        {
            return false;
        }

        return debuffStatus.RemoveDebuff(eDebuff, isCure);
    }

    //DeBuff 체력
    public void SetBlightedShow(bool active, bool isInActiveCure)
    {
        if (active == true)
        {
            SetAddHpDebuffList(Debuff.E_Debuff.Blighted);
        }
        else
        {
            SetRemoveHpDebuffList(Debuff.E_Debuff.Blighted, !isInActiveCure);
        }

        ResetHpDebuffDisplay();
    }


    public void SetBleedingShow(bool active, bool isInActiveCure)
    {
        if (active == true)
        {
            SetAddHpDebuffList(Debuff.E_Debuff.Bleeding);
        }
        else
        {
            SetRemoveHpDebuffList(Debuff.E_Debuff.Bleeding, !isInActiveCure);
        }
        ResetHpDebuffDisplay();
    }

    private bool IsNotRunMode()
    {
        return isNotRunMode;
    }

    public void SetNotRunMode(bool isActive)
    {
        isNotRunMode = isActive;
    }

    /// <summary>
    /// While set, GetCurLife and GetCurMaxLife report one less, so life 1 reads as 0 and
    /// CheckGameOver treats the character as dead.
    /// </summary>
    public void SetMaxLifeMinusState(bool isValue)
    {
        isMaxLifeMinusState = isValue;
    }

    private bool IsLifeMinusState ()
    {
        return isMaxLifeMinusState;
    }

    /// <summary>
    /// While set, AddStamina ignores negative amounts and StartRun starts no drain.
    /// </summary>
    public void SetNotMinusStaminaState(bool isValue)
    {
        isStaminaNotDecrease = isValue;
    }

    private bool IsNotMinusStaminaState()
    {
        return isStaminaNotDecrease;
    }

    public int GetCurLife()
    {
        if (IsLifeMinusState())
        {
            return _status.nCurLife + BlightedAddValue;
        }
        return _status.nCurLife;
    }

    public int GetCurMaxLife()
    {
        if (IsLifeMinusState())
        {
            return _status.nMaxLife + BlightedAddValue;
        }

        return _status.nMaxLife;
    }

    public void SetUnbeatableMode(bool isUnbeatableMode)
    {
        this.isUnbeatableMode = isUnbeatableMode;
    }

    //생명 상태 변경
    public void SetAddLife(int addValue)
    {
        if (addValue == 0)
        {
            Utility.LogError("Not Use AddValue 0");
            return;
        }

        bool isPlus = addValue > 0 ? true : false;

        int nLoopCount = 0;

        int prevLife = _status.nCurLife;
        if (isPlus)
        {
            if (prevLife >= _status.nMaxLife)
            {
                return;
            }

            nLoopCount = addValue;
            if (prevLife + addValue > _status.nMaxLife)
            {
                nLoopCount = _status.nMaxLife - prevLife;
                addValue = nLoopCount;
            }

            for (int i = 0; i < nLoopCount; i++)
            {
                // Entries are appended only to a non-empty list.
                if (_status.hpDebuffList.Count > 0)
                {
                    _status.hpDebuffList.Add(Debuff.E_Debuff.None);
                }
            }
        }
        else
        {
            if (isUnbeatableMode)
            {
                return;
            }

            if (prevLife <= 0)
            {
                return;
            }

            nLoopCount = (-addValue);

            if (prevLife + addValue < 0)
            {
                nLoopCount = prevLife;
                addValue = -nLoopCount;
            }

            for (int i = 0; i < nLoopCount; i++)
            {
                if (_status.hpDebuffList.Count > 0)
                {
                    _status.hpDebuffList.RemoveAt(_status.hpDebuffList.Count - 1);
                }
            }
        }

        _status.nCurLife += addValue;

        // On a player loss the save UI is hidden and, once quest Q_15 is clear, the vision icon
        // and dialogue too; any player change then checks for game over.
        if (isPlayer)
        {
            if (isPlus == false)
            {
                if (UiManager.Instance != null)
                {
                    UiManager.Instance.SaveUiHide();
                    if (QuestManager.Instance.IsClearQuest("Q_15"))
                    {
                        MoveChar moveChar = GetComponent<MoveChar>();
                        if (moveChar != null)
                        {
                            //VISION 아이콘 Hide
                            moveChar.SetVisionIconActive(false);
                        }
                        //대사 Hide
                        DialogueManager.Instance.ForceHide();
                    }
                }
            }
            CheckGameOver();
        }


        if (isPlayer && ((lifeDisplayManager != null)))
        {
            // prevLife holds the value from before the change, so the heart animation is skipped
            // when the character started at zero.
            if (prevLife > 0)
            {
                StartCoroutine(LifeShowCoroutine(isPlus,nLoopCount)); 
            }
        }
    }

    /// <summary>
    /// Uses GetCurLife, so the max-life-minus state counts, and is skipped under
    /// ApplicationManager.isNotDeadMode. Nothing happens without a CharControl, and IsCheckDead
    /// keeps the sequence from running twice. Otherwise it locks and hides the UI, calls OnDead,
    /// then starts the delayed game-over coroutine.
    /// </summary>
    private void CheckGameOver()
    {
        if (GetCurLife() <= 0 && !ApplicationManager.isNotDeadMode)
        {
            Utility.Log("Game Over!!!!!!");
            var charControl = this.gameObject.GetComponent<CharControl>();
            if (charControl != null)
            {
                if (charControl.IsCheckDead())
                {
                    return;
                }

                UiManager.Instance.SetUiNotOpenMode(true);
                UiManager.Instance.SetMiddleBottomActive(false);
                UiManager.Instance.CurrentUiHide();
                UiManager.Instance.PlayerUIShowMode(true);
                charControl.OnDead();
                StartCoroutine(GameOverCoroutine());
            }
        }
    }

    IEnumerator GameOverCoroutine()
    {                
        float waitTimer = this.playerDeadSoundDelay;
        float waitUiOnTime = this.playerGameOverUiDelay;
        yield return new WaitForSeconds(waitTimer);

        AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.GAME_OVER);

        yield return new WaitForSeconds(waitUiOnTime);

        UiManager.Instance.GameOverOn();
    }

    /// <summary>
    /// Life 2 of 5 gives loopCount 3, so three None entries and three heart additions; no game-over
    /// check runs here.
    /// </summary>
    public void SetFullLife()
    {
        int loopCount = (_status.nMaxLife - _status.nCurLife);
        _status.nCurLife = _status.nMaxLife;
        // One empty heart mark a life given, as SetAddLife does, so the marks follow the hearts.
        for (int i = 0; i < loopCount; i++)
        {
            _status.hpDebuffList.Add(Debuff.E_Debuff.None);
        }

        if (isPlayer && (lifeDisplayManager != null))
        {
            StartCoroutine(LifeShowCoroutine(true, loopCount));
        }
    }

    /// <summary>
    /// Unlike SetAddLife, hpDebuffList is left as is and no game-over check runs here.
    /// </summary>
    public void SetZeroLife()
    {
        int loopCount = _status.nCurLife;
        _status.nCurLife = 0;

        if (isPlayer && (lifeDisplayManager != null))
        {
            StartCoroutine(LifeShowCoroutine(false, loopCount));
        }
    }

    /// <summary>
    /// There is no yield before the loop, so every heart change and the redraw happen at once when
    /// the coroutine is started.
    /// </summary>
    IEnumerator LifeShowCoroutine(bool isPlus, int loopCount)
    {
        for (int i = 0; i < loopCount; i++)
        {
            if (isPlus)
            {
                lifeDisplayManager.AddLife();
            }
            else
            {
                lifeDisplayManager.RemoveLife();
            }
        }
        ResetHpDebuffDisplay();
        yield return 0;
    }

    /// <summary>
    /// Does nothing while a drain is already running. Otherwise it stops recovery and starts the
    /// drain unless losses are blocked, in which case neither coroutine is left running. The
    /// coroutine name is saved so OnEnable can resume it.
    /// </summary>
    public void StartRun()
    {
        if (isStaminaDecreaseCoroutine)
        {
            return;
        }
        isStaminaCureCoroutine = false;
        StopCoroutine("StaminaIncreaseCoroutine");

        //스테미너가 없는 상황에서는 고갈코루틴으로
        if (!IsNotMinusStaminaState())
        {
            isStaminaDecreaseCoroutine = true;
            StartCoroutine("StaminaDecreaseCoroutine");
            playingCoroutine = "StaminaDecreaseCoroutine";
        }
    }

    /// <summary>
    /// Also clears playingCoroutine so OnEnable will not restart anything.
    /// </summary>
    public void StopStaminaCoroutine()
    {
        StopCoroutine("StaminaIncreaseCoroutine");
        StopCoroutine("StaminaDecreaseCoroutine");

        isStaminaDecreaseCoroutine = false;
        isStaminaCureCoroutine = false;
        playingCoroutine = null;
    }

    //코루틴으로 스테미너 감소    
    bool isStaminaDecreaseCoroutine =false;
    /// <summary>
    /// Keeps StaminaCure from starting a second recovery; cleared by StartRun, StopStaminaCoroutine
    /// and by the recovery reaching max.
    /// </summary>
    bool isStaminaCureCoroutine = false;

    /// <summary>
    /// Exits at once if either ability flag is already off. Otherwise it drains once per tick until
    /// stamina reaches 0, then clears both flags so only recovery can lift them again. With the
    /// defaults, -2 every 0.1 s empties 100 points in 50 ticks, about 5 seconds.
    /// </summary>
    IEnumerator StaminaDecreaseCoroutine()
    {
        bool isExit = false;

        if (isRunPossible == false || isEvadePossible == false)
        {
            isExit = true;
        }

        while (!isExit)
        {
            yield return new WaitForSeconds(this.staminaAddSecond);
            SetDecreaseStamina();
            isExit = (_status.nCurStamina > 0) ? false : true;
            if (isExit)
            {
                isRunPossible = false; // H roll
                isEvadePossible = false;
            }
        }
        
        // Clearing the flag lets the next StartRun begin a new drain; the empty name stops
        // OnEnable from restarting it.
        isStaminaDecreaseCoroutine = false;
        playingCoroutine = string.Empty;
        yield return 0;
    }

    //회복안되는 상황 넣기
    bool IsNotCureState()
    {
        return false;
    }

    /// <summary>
    /// Ignored while recovery already runs or stamina is full; otherwise it replaces a running
    /// drain.
    /// </summary>
    public void StaminaCure()
    {
        if (isStaminaCureCoroutine)
        {
            return;
        }
        if (_status.nCurStamina >= _status.nMaxStamina)
        {
            return;
        }
        if (IsNotCureState())
        {
            return;
        }

        isStaminaDecreaseCoroutine = false;
        isStaminaCureCoroutine = true;
        StopCoroutine("StaminaDecreaseCoroutine");
        StartCoroutine("StaminaIncreaseCoroutine");
        playingCoroutine = "StaminaIncreaseCoroutine";
    }

    /// <summary>
    /// Name of the stamina coroutine in progress; null or empty means none. Coroutines stop when
    /// the GameObject is deactivated, so OnEnable restarts the saved one by name.
    /// </summary>
    private string playingCoroutine;

    private void OnEnable()
    {
        if (!string.IsNullOrEmpty(playingCoroutine))
        {
            Utility.Log("RestartCoroutin : " + playingCoroutine);
            StartCoroutine(playingCoroutine);
        }
    }

    /// <summary>
    /// Adds nPlusCureStamina per tick until max and turns each ability back on once its threshold
    /// is reached. With the defaults from 0, running returns at 30 after about 3 s and evading at
    /// 50 after about 5 s.
    /// </summary>
    IEnumerator StaminaIncreaseCoroutine()
    {
        bool isExit = false;

        while (!isExit)
        {
            yield return new WaitForSeconds(this.staminaAddSecond);
            SetIncreaseStamina();
            isExit = (_status.nCurStamina < _status.nMaxStamina) ? false : true;
            if (isRunPossible == false && CheckRunPossibleStamina())
            {
                isRunPossible = true;
            }
            if (isEvadePossible == false && CheckEvadePossibleStamina())
            {
                isEvadePossible = true;
            }
        }
        isStaminaCureCoroutine = false;
        playingCoroutine = string.Empty;
        yield return 0;
    }

    /// <summary>
    /// A missing status counts as not enough stamina.
    /// </summary>
    bool CheckRunPossibleStamina()
    {
        if (_status == null)
        {
            return false;
        }
        return (_status.nCurStamina >= _status.nRunStaminaValue);
    }

    bool CheckEvadePossibleStamina()
    {
        if (_status == null)
        {
            return false;
        }
        return (_status.nCurStamina >= _status.nEvadeStaminaValue);
    }

    /// <summary>
    /// Sets an absolute value, clamped only in the direction of change, e.g. 20 set to 150 with max
    /// 100 gives 100 and a plus event. An unchanged value fires no event. Unlike AddStamina, it
    /// ignores the no-decrease state.
    /// </summary>
    public void SetStamina(int staminaValue)
    {
        int prevStamina = _status.nCurStamina;

        _status.nCurStamina = staminaValue;

        if (prevStamina < staminaValue)
        {
            if (_status.nCurStamina > _status.nMaxStamina)
            {
                _status.nCurStamina = _status.nMaxStamina;
            }

            PlusStaminaEvent();
        }
        else if (prevStamina > staminaValue)
        {
            if (_status.nCurStamina < 0)
            {
                _status.nCurStamina = 0;
            }

            MinusStaminaEvent();
        }
    }

    /// <summary>
    /// Goes through AddStamina, so the default 30-point cost is skipped while losses are blocked.
    /// </summary>
    public void OnReduceStairStamina()
    {
        AddStamina(this.reduceStairStamina);
    }

    /// <summary>
    /// A default 50-point cost; reaching 0 turns off both abilities just as the end of the drain
    /// does.
    /// </summary>
    public void OnReduceEvadeStamina()
    {
        AddStamina(this.reduceEvadeStamina);

        if (_status.nCurStamina <= 0)
        {
            isRunPossible = false; // H roll
            isEvadePossible = false;
        }
    }

    /// <summary>
    /// Losses are skipped while blocked; the sum is clamped to 0..max, e.g. 20 - 30 gives 0. The
    /// event follows the sign of addValue, not the real change, so a gain at full stamina still
    /// fires the plus event.
    /// </summary>
    public void AddStamina(int addValue)
    {
        if ((addValue < 0) && IsNotMinusStaminaState())
        {
            return;
        }
        _status.nCurStamina += addValue;

        if (_status.nCurStamina > _status.nMaxStamina)
        {
            _status.nCurStamina = _status.nMaxStamina;
        }

        if (_status.nCurStamina < 0)
        {
            _status.nCurStamina = 0;
        }

        if (addValue > 0)
        {
            PlusStaminaEvent();
        }
        else if (addValue < 0)
        {
            MinusStaminaEvent();
        }
    }

    public void SetIncreaseStamina()
    {
        AddStamina(this._status.nPlusCureStamina);
    }

    /// <summary>
    /// Drains nMinusCureStamina per tick, or reduceHoldStamina while CharControl reports a hold;
    /// the evade state keeps the normal amount, and with no CharControl nothing changes.
    /// </summary>
    public void SetDecreaseStamina()
    {
        CharControl charControl = this.gameObject.GetComponent<CharControl>();
        if (charControl == null)
        {
            return;
        }

        int decreaseValue = this._status.nMinusCureStamina;
        if (charControl.CheckHoldState() == true)
        {
            decreaseValue = this.reduceHoldStamina;
        }
        else if (charControl.CheckEvadeState() == true)
        {
            //회피 상태라면
        }

        AddStamina(decreaseValue);
    }

    /// <summary>
    /// Player only: updates the bar, then the low-stamina sounds.
    /// </summary>
    private void MinusStaminaEvent()
    {
        if (!isPlayer)
        {
            return;
        }

        steminaDisplayManager.UpdateValue(_status.nCurStamina);
        SteminaEffectSoundOn();       
    }

    /// <summary>
    /// Only acts below the run threshold. It starts the heartbeat once. At 0 it swaps it for heavy
    /// breathing, adds CanX to the player through StatusManager and turns the bar red; above 0 it
    /// sets the switching bar.
    /// </summary>
    private void SteminaEffectSoundOn()
    {
        if (_status.nCurStamina < _status.nRunStaminaValue)
        {
            if (!isHeartBeatSound)
            {
                isHeartBeatSound = true;
                AudioManager.Instance.AddEffectBgmAndPlay(AudioManager.E_FxSound.HEARTBEAT, AudioManager.E_SoundType.FX);
            }

            if (_status.nCurStamina <= 0)
            {
                if (!isHeavyBreathingSound)
                {
                    isHeavyBreathingSound = true;
                    AudioManager.Instance.AddEffectBgmAndPlay(AudioManager.E_FxSound.HEAVY_BREATHING, AudioManager.E_SoundType.FX);

                    StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.CanX);

                    HeartBeatSoundOff();
                }

                steminaDisplayManager.SetBarRed();
            }
            else
            {
                steminaDisplayManager.SetBarSwitching();
            }
        }
    }

    /// <summary>
    /// These two flags track which looping sound is playing so start and stop calls are not
    /// repeated.
    /// </summary>
    private bool isHeartBeatSound;
    private bool isHeavyBreathingSound;

    private void HeartBeatSoundOff()
    {
        if (isHeartBeatSound)
        {
            isHeartBeatSound = false;
            AudioManager.Instance.RemoveEffectBgmAndStop(AudioManager.E_FxSound.HEARTBEAT);
        }
    }

    /// <summary>
    /// Once stamina is back at or above the run threshold, it stops the heartbeat and any heavy
    /// breathing, removes CanX if breathing was on, and sets the bar normal; below that the sounds
    /// keep playing.
    /// </summary>
    private void PlusStaminaEvent()
    {
        if (!isPlayer)
        {
            return;
        }

        steminaDisplayManager.UpdateValue(_status.nCurStamina);

        if (_status.nCurStamina >= _status.nRunStaminaValue)
        {
            HeartBeatSoundOff();


            if (isHeavyBreathingSound)
            {
                isHeavyBreathingSound = false;
                AudioManager.Instance.RemoveEffectBgmAndStop(AudioManager.E_FxSound.HEAVY_BREATHING);

                StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.CanX);
            }


            steminaDisplayManager.SetBarNormal();
        }
    }

    /// <summary>
    /// Writes the value and bar directly without the plus event, so sounds and CanX are left as
    /// they are; it needs the stamina display from the player Init.
    /// </summary>
    public void SetFullStamina()
    {
        _status.nCurStamina = _status.nMaxStamina;
        steminaDisplayManager.UpdateValue(_status.nCurStamina);
        steminaDisplayManager.SetBarNormal();
    }

    /// <summary>
    /// Only the value changes; display, sounds and ability flags are left untouched.
    /// </summary>
    public void SetZeroStamina()
    {
        _status.nCurStamina = 0;
    }

    public int GetCurStamina()
    {
        return _status.nCurStamina;
    }

    public int GetMaxStamina()
    {
        return _status.nMaxStamina;
    }

    public int GetRunPossibleStamina()
    {
        return _status.nRunStaminaValue;
    }

    /// <summary>
    /// Coins go only to the coin display; Status.nCurCoin is not changed here.
    /// </summary>
    public void SetAddCoin(int addValue)
    {
        coinDisplayManager.AddCoin(addValue);
    }

    public void SetCoin(string priceFormat)
    {
        coinDisplayManager.SetCoin(priceFormat);
    }
}
