using System.Collections.Generic;

[System.Serializable]
public class InventoryItem
{
    public string ItemId;
    public int Amount;
}

/// <summary>
/// The items the player holds. An amount of -1 means owned for good (bows).
/// </summary>
[System.Serializable]
public class GameInventory
{
    public List<InventoryItem> Items = new List<InventoryItem> { new InventoryItem { ItemId = "Bow", Amount = -1 } };

    private InventoryItem Find(string itemId)
    {
        return Items.Find(item => item.ItemId == itemId);
    }

    public void AddItem(string itemId, int amount)
    {
        InventoryItem item = Find(itemId);
        if (item == null)
            Items.Add(new InventoryItem { ItemId = itemId, Amount = amount });
        else if (amount == -1 || item.Amount == -1)
            item.Amount = -1;
        else
            item.Amount += amount;
    }

    public int GetItemAmount(string itemId)
    {
        InventoryItem item = Find(itemId);
        return item == null ? 0 : item.Amount;
    }

    public bool Contain(string itemId)
    {
        return GetItemAmount(itemId) != 0;
    }

    /// <summary>
    /// Takes one of the item and saves; returns whether any is left.
    /// </summary>
    public bool ConsumeItem(string itemId)
    {
        InventoryItem item = Find(itemId);
        if (item == null || item.Amount == 0)
            return false;
        if (item.Amount > 0)
        {
            item.Amount--;
            GameData.GetData().Save();
        }
        return item.Amount != 0;
    }
}
