/*
 * Shows the coin total on a label: the held count of item "I_1" times that item's AddValue from
 * the item database, formatted with digit grouping.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour {

    [SerializeField] UILabel ItemPrice;

    const string coinId = "I_1";

    public void Init()
    {
        int itemCount = ItemManager.Instance.GetItemCount(coinId);
        int unitPrice = DBRoader.Instance.GetItemDB().GetRow(coinId).AddValue;
        int totalPrice = itemCount * unitPrice;

        // Totals above 100 get the current culture's group separator and a space before the
        // suffix, e.g. 1500 gives 1,500 and a space. Totals of 100 or less are written plain with
        // no space, e.g. 50 gives 50 followed directly by the suffix.
        string priceFormat = "{0:0,0} {1}";
        if (totalPrice <= 100)
            priceFormat = "{0}{1}";
        string convertText = string.Format(priceFormat, totalPrice, "\uFFE6");

        ItemPrice.text = convertText;
    }

    /// <summary>
    /// Writes the given text straight to the label, with no formatting.
    /// </summary>
    public void SetCoin(string priceFormat)
    {
        ItemPrice.text = priceFormat;
    }

    /// <summary>
    /// Recomputes the label from the stored item count, the same way Init does.
    /// </summary>
    public void AddCoin(int addCount)
    {
        int itemCount = ItemManager.Instance.GetItemCount(coinId);
        int unitPrice = DBRoader.Instance.GetItemDB().GetRow(coinId).AddValue;
        int totalPrice = itemCount * unitPrice;

        string priceFormat = "{0:0,0} {1}";
        if (totalPrice <= 100)
            priceFormat = "{0}{1}";
        string convertText = string.Format(priceFormat, totalPrice, "\uFFE6");

        ItemPrice.text = convertText;
    }
}
