/*
 * Describes an inventory stack whose behaviour comes from its table row. Use maps the row's Type
 * text onto an effect on the player through StatusManager. It reports whether the effect took
 * hold, and it plays the row's use sound only on success.
 */
using System;

[Serializable]
public class Item
{
	public enum E_ItemType
	{
		NONE,
		Coin,
		Use_Thirsty,
		Use_Dehydrated,
		Use_Hp,
		Use_HpFull,
		Use_StaminaNotDecrease,
		Use_StaminaCureUp,
		Use_CureAll,
		Use_CureBleed,
		Use_CurePoision,
		Note,
		Key,
		QuestItem,
		tutorial,
		MAX
	}

	public enum E_ItemTextType
	{
		TITLE,
		DES_1,
		DES_2
	}

	public string id;

	public Google2u.ItemDataRow itemRow;

	public int count;

	public int price;

	public bool Use()
	{
		Utility.Log("UseItem Id :" + id + " itemType :" + itemRow.Type);
		bool result = false;
		// Type is matched against the enum names as exact, case-sensitive text. Coin skips every
		// branch and returns false. Note, Key and QuestItem also return false, without the error
		// log. Any other type, NONE and tutorial included, logs an error.
		if (!itemRow.Type.Equals(E_ItemType.Coin.ToString()))
		{
			if (itemRow.Type.Equals(E_ItemType.Use_Thirsty.ToString()))
			{
				result = StatusManager.Instance.AddPlayerStamina(itemRow.AddValue);
			}
			else if (itemRow.Type.Equals(E_ItemType.Use_Dehydrated.ToString()))
			{
				result = StatusManager.Instance.SetFullPlayerStamina();
			}
			else if (itemRow.Type.Equals(E_ItemType.Use_Hp.ToString()))
			{
				result = StatusManager.Instance.AddPlayerLife(itemRow.AddValue);
			}
			else if (itemRow.Type.Equals(E_ItemType.Use_HpFull.ToString()))
			{
				result = StatusManager.Instance.SetFullPlayerLife();
			}
			else if (itemRow.Type.Equals(E_ItemType.Use_StaminaNotDecrease.ToString()))
			{
				result = StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Focused);
			}
			else if (itemRow.Type.Equals(E_ItemType.Use_StaminaCureUp.ToString()))
			{
				result = StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Stabled);
			}
			else if (itemRow.Type.Equals(E_ItemType.Use_CureAll.ToString()))
			{
				// Cure-all ignores the individual results and always reports success, so its sound
				// plays whenever the row names one.
				StatusManager.Instance.SetFullPlayerLife();
				StatusManager.Instance.SetFullPlayerStamina();
				StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Bleeding, true);
				StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Blighted, true);
				result = true;
			}
			else if (itemRow.Type.Equals(E_ItemType.Use_CureBleed.ToString()))
			{
				result = StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Bleeding, true);
			}
			else if (itemRow.Type.Equals(E_ItemType.Use_CurePoision.ToString()))
			{
				result = StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Blighted, true);
			}
			else if (!itemRow.Type.Equals(E_ItemType.Note.ToString()) && !itemRow.Type.Equals(E_ItemType.Key.ToString()) && !itemRow.Type.Equals(E_ItemType.QuestItem.ToString()))
			{
				Utility.LogError("Not UseItemType");
				return false;
			}
		}
		// A missing or empty UseSoundName plays nothing, even on success.
		if (result && !string.IsNullOrEmpty(itemRow.UseSoundName))
		{
			AudioManager.Instance.Play2dEffect(itemRow.UseSoundName);
		}
		return result;
	}
}
