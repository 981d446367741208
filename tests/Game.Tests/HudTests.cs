using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	[Fact]
	public void ItemsFromTheCheatPanelAreUsedAndRemovedInTheBagThatBOpensAndQCloses()
	{
		BootToMenu();
		ApplicationManager.forceCheatOn = true;
		Run("press E", "wait 40", "press E", "wait 40", "press X", "wait 150");
		Assert.DoesNotContain("Outer pocket", Run("press B", "wait 2", "screen"));

		Run("click Show", "click UiQuestClear");
		ItemManager.Instance.viewItemCount[Row("I_2")] = 1;
		ItemManager.Instance.viewItemCount[Row("I_4")] = 1;
		ItemManager.Instance.viewItemCount[Row("I_11")] = 1;
		Run("click updateQuest&Item", "click Hide");
		StatusManager.Instance.SetZeroPlayerStamina();

		string bag = Run("press B", "wait 2", "screen");
		Assert.Contains("Title: \"Outer pocket\"", bag);
		Assert.Contains("item_0: sprite I_2", bag);
		Assert.Contains("item_1: sprite I_4", bag);
		Assert.Contains("ItemName: \"Water\"", bag);
		Assert.Contains("Des1: \"Quenches thirst: stamina up.\"", bag);
		Assert.Contains("Picture: texture I_2", bag);

		Run("press E", "wait 2");
		Assert.InRange(StatusManager.Instance.GetPlayerCurStamina(), 30, 40);
		Assert.Equal(0, ItemManager.Instance.GetItemCount("I_2"));
		bag = Run("screen");
		Assert.Contains("item_0: sprite I_4", bag);
		Assert.DoesNotContain("item_1:", bag);

		Run("press R", "wait 2");
		Assert.Equal(0, ItemManager.Instance.GetItemCount("I_4"));
		bag = Run("press Tab", "wait 2", "screen");
		Assert.Contains("Title: \"Inner pocket\"", bag);
		Assert.Contains("item_0: sprite I_11", bag);
		Assert.Equal(Color.gray, UseSprite("Inner").color);
		Run("press R", "press E", "wait 2");
		Assert.Equal(1, ItemManager.Instance.GetItemCount("I_11"));

		Assert.DoesNotContain("Inner pocket", Run("press Q", "wait 2", "screen"));
		Assert.Contains("Inner pocket", Run("press B", "wait 2", "screen"));
		Assert.Empty(Engine.exceptions);
	}

	private static int Row(string itemId)
	{
		return System.Array.IndexOf(DBRoader.Instance.GetItemDB().rowNames, itemId);
	}

	private static UISprite UseSprite(string page)
	{
		return GameObject.Find("BagUI").transform.Find(page + "/Use").GetComponent<UISprite>();
	}
}
