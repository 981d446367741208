/*
 * Acts as a scene-wide front for the player's life, stamina, coins and debuffs, forwarding each
 * request to the CharStatus component on the current player. Init must run first: it publishes
 * this component through the static Instance and looks up the object tagged Player. Until a player
 * is bound, most forwarding methods return false or -1, or do nothing. SetPlayer either builds a
 * Status from the serialized defaults or takes one from the caller, and hands it with the life,
 * stamina and coin managers to CharStatus.Init. PlayerDebuffStop and PlayerDebuffStart save and
 * strip the active debuffs, then later reapply them.
 */
using System.Collections.Generic;
using UnityEngine;

public class StatusManager : MonoBehaviour {
    /// <summary>
    /// These are defaults for the one-argument SetPlayer only; the other overload ignores them.
    /// With the values shown, InitStatus receives 5, 50, 50, 1 and -2 in that order.
    /// </summary>
    [SerializeField] private int playerMaxLife = 5;
    [SerializeField] private int playerMaxStamina = 50;
    [SerializeField] private int playerRunStaminaValue = 50;
    [SerializeField] private int playerPlusCureStamina = 1;    // 초당 회복 값
    [SerializeField] private int playerMinusCureStamina = -2;  // 초당 감소 값

    private CharStatus playerCharStatusScript;

    [SerializeField] private LifeManager playerLifeManager;
    [SerializeField] private SteminaManager playerSteminaManager;
    [SerializeField] private CoinManager playerCoinManager;
    [SerializeField] private Transform playerDebuffUiParentTm;

    // 디버프 적용시 맵 이동시 초기화되는걸 방지하기 위함

    private List<Debuff.E_Debuff> listDebuff;

    /// <summary>
    /// Reads the current debuff list into listDebuff, then removes each entry through the
    /// one-argument overload, which passes isCure true.
    /// </summary>
    public void PlayerDebuffStop() {
        listDebuff = GetPlayerDebuffEnumList();

        for(int i = 0; i < listDebuff.Count; i++) {
            SetPlayerRemoveDebuff(listDebuff[i]);
        }
    }

    /// <summary>
    /// Reapplies what PlayerDebuffStop saved. A null list means Stop never ran and an empty one
    /// means nothing was active, so both cases return early. Each add needs a player bound by
    /// SetPlayer; otherwise it returns false and nothing is applied.
    /// </summary>
    public void PlayerDebuffStart() {
        if(listDebuff == null) {
            return;
        }

        if(listDebuff.Count == 0) {
            return;
        }

        for(int i = 0; i < listDebuff.Count; i++) {
            SetPlayerAddDebuff(listDebuff[i]);
        }
    }

    private static StatusManager instance_;
    public static StatusManager Instance {
        get {
            return instance_;
        }
    }

    /// <summary>
    /// GetComponent returns the first StatusManager on the object, which is this one when the
    /// object carries only one.
    /// </summary>
    private static void Load(GameObject go) {
        instance_ = go.GetComponent<StatusManager>();
    }

    /// <summary>
    /// Clearing the CharStatus link before the lookup means that, if no Player-tagged object
    /// exists, the manager ends up unbound rather than pointing at a previous player.
    /// </summary>
    public void Init() {
        Load(this.gameObject);

        playerCharStatusScript = null;

        GameObject goPlayer = GameObject.FindGameObjectWithTag("Player");
        if(goPlayer != null) {
            SetPlayer(goPlayer);
        }
    }

    public Transform GetDebuffUiTransform() {
        return playerDebuffUiParentTm;
    }

    /// <summary>
    /// goPlayer must carry a CharStatus component, because the GetComponent result is used without
    /// a null check.
    /// </summary>
    public void SetPlayer(GameObject goPlayer, Status status) {
        if(goPlayer == null) {
            Utility.LogError("SetPlayer Error goPlayer == Empty");
            return;
        }

        playerCharStatusScript = goPlayer.GetComponent<CharStatus>();
        playerCharStatusScript.Init(status, true, playerLifeManager, playerSteminaManager, playerCoinManager);
    }

    public void SetPlayer(GameObject goPlayer) {
        if(goPlayer == null) {
            Utility.LogError("SetPlayer Error goPlayer == Empty");
            return;
        }

        playerCharStatusScript = goPlayer.GetComponent<CharStatus>();

        // A fresh Status is built on each call from the serialized fields.
        Status status = new Status();
        status.InitStatus(playerMaxLife, playerMaxStamina, playerRunStaminaValue, playerPlusCureStamina, playerMinusCureStamina);
        playerCharStatusScript.Init(status, true, playerLifeManager, playerSteminaManager, playerCoinManager);
    }

    public bool AddPlayerLife(int addValue) {
        if(playerCharStatusScript == null) {
            return false;
        }

        playerCharStatusScript.SetAddLife(addValue);
        return true;
    }

    public bool SetZeroPlayerLife() {
        if(playerCharStatusScript == null) {
            return false;
        }

        playerCharStatusScript.SetZeroLife();
        return true;
    }

    public bool SetFullPlayerLife() {
        if(playerCharStatusScript == null) {
            return false;
        }

        playerCharStatusScript.SetFullLife();
        return true;
    }


    public bool SetIncreasePlayerStamina() {
        if(playerCharStatusScript == null) {
            return false;
        }

        playerCharStatusScript.SetIncreaseStamina();
        return true;
    }

    public bool AddPlayerStamina(int addValue) {
        if(playerCharStatusScript == null) {
            return false;
        }

        playerCharStatusScript.AddStamina(addValue);

        return true;
    }


    public bool SetDecreasePlayerStamina() {
        if(playerCharStatusScript == null) {
            return false;
        }

        playerCharStatusScript.SetDecreaseStamina();
        return true;
    }

    public bool SetFullPlayerStamina() {
        if(playerCharStatusScript == null) {
            return false;
        }

        playerCharStatusScript.SetFullStamina();

        return true;
    }

    public bool SetZeroPlayerStamina() {
        if(playerCharStatusScript == null) {
            return false;
        }

        playerCharStatusScript.SetZeroStamina();
        return true;
    }

    public bool SetPlayerRun() {
        if(playerCharStatusScript == null) {
            return false;
        }

        playerCharStatusScript.StartRun();
        return true;
    }

    public bool SetPlayerStaminaCure() {
        if(playerCharStatusScript == null) {
            return false;
        }

        playerCharStatusScript.StaminaCure();
        return true;
    }

    /// <summary>
    /// -1 marks that no player is bound, so callers must test for it before treating the result as
    /// a life or stamina count. The next three getters use the same marker.
    /// </summary>
    public int GetPlayerCurLife() {
        if(playerCharStatusScript == null) {
            return -1;
        }

        return playerCharStatusScript.GetCurLife();
    }

    public int GetPlayerCurStamina() {
        if(playerCharStatusScript == null) {
            return -1;
        }

        return playerCharStatusScript.GetCurStamina();
    }
    public int GetPlayerMaxStamina() {
        if(playerCharStatusScript == null) {
            return -1;
        }

        return playerCharStatusScript.GetMaxStamina();
    }

    public int GetPlayerRunPossibleStamina() {
        if(playerCharStatusScript == null) {
            return -1;
        }

        return playerCharStatusScript.GetRunPossibleStamina();
    }

    /// <summary>
    /// The player check comes first, so forceUnlimitRun cannot make this true while no player is
    /// bound; once a player is bound, the flag bypasses CharStatus entirely.
    /// </summary>
    public bool IsPlayerRunPossible() {
        if(playerCharStatusScript == null) {
            return false;
        }

        if(ApplicationManager.forceUnlimitRun)
            return true;

        return playerCharStatusScript.IsRunPossible();
    }

    public bool IsPlayerEvadePossible()
    {
        if (playerCharStatusScript == null)
        {
            return false;
        }


        // Evade is also unlocked by the run flag, so turning forceUnlimitRun on affects both
        // checks.
        if (ApplicationManager.forceUnlimitRun)
            return true;

        return playerCharStatusScript.IsEvadePossible();
    }

    public bool AddPlayerCoin(int addValue) {
        if(playerCharStatusScript == null) {
            return false;
        }

        playerCharStatusScript.SetAddCoin(addValue);
        return true;
    }

    public void SetPlayerCoin(string priceFormat) {
        if(playerCharStatusScript == null) {
            return;
        }

        playerCharStatusScript.SetCoin(priceFormat);
    }

    /// <summary>
    /// Needs a bound player, because playerCharStatusScript is used directly here.
    /// </summary>
    public List<Debuff.E_Debuff> GetPlayerDebuffEnumList() {
        return playerCharStatusScript.GetDebuffState().GetDebuffEnumList();
    }

    /// <summary>
    /// Clearing before adding makes the result equal eDebuffList exactly; the HP debuff display is
    /// then refreshed to match.
    /// </summary>
    public void SetPlayerDebuffEnumList(List<Debuff.E_Debuff> eDebuffList) {
        DebuffStatus debuffStatus = playerCharStatusScript.GetDebuffState();
        debuffStatus.DebuffListClear();
        debuffStatus.AddListDebuff(eDebuffList);

        playerCharStatusScript.ResetHpDebuffDisplay();
    }

    public bool SetPlayerAddDebuff(Debuff.E_Debuff eDebuff) {
        if(playerCharStatusScript == null) {
            return false;
        }

        return playerCharStatusScript.SetAddDebuff(eDebuff);
    }

    /// <summary>
    /// Defaults isCure to true, the path PlayerDebuffStop uses.
    /// </summary>
    public bool SetPlayerRemoveDebuff(Debuff.E_Debuff eDebuff) {

        return SetPlayerRemoveDebuff(eDebuff, true);
    }
    public bool SetPlayerRemoveDebuff(Debuff.E_Debuff eDebuff, bool isCure) {
        if(playerCharStatusScript == null) {
            return false;
        }

        return playerCharStatusScript.SetRemoveDebuff(eDebuff, isCure);
    }
    /// <summary>
    /// Passes both flags straight to CharStatus; with no player bound, the call is ignored.
    /// </summary>
    public void SetPlayerBlighted(bool isActive, bool isInActiveCure) {
        if(playerCharStatusScript == null) {
            return;
        }

        playerCharStatusScript.SetBlightedShow(isActive, isInActiveCure);
    }
    public void SetPlayerBleed(bool isActive, bool isInActiveCure) {
        if(playerCharStatusScript == null) {
            return;
        }

        playerCharStatusScript.SetBleedingShow(isActive, isInActiveCure);
    }
}
