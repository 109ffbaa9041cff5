/*
 * Describes one shop item as Unity serializes it: id, texts, image, price, quantity, whether
 * buying consumes it, its category, and two timings.
 */
using UnityEngine;

public enum PurchaseType { Consume, NonConsume }

public enum ItemCategory { Arrow, Bow, Skill }

/// <summary>
/// One item of the shop catalogue (ShopCatalogue.json).
/// </summary>
[System.Serializable]
public class ShopItemModel
{
    public string ItemId;
    public string Caption;
    public string Description;
    public Sprite ItemImage;
    public int Price;
    public int Quantity;
    public PurchaseType PurchaseType;
    public ItemCategory ItemCategory;
    public float CooldownTime;
    public float LifeTime;
}
