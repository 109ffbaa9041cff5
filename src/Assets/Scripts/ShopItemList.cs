/// <summary>
/// One tab of the shop catalogue.
/// </summary>
[System.Serializable]
public class ShopItemList
{
    public ShopItemModel[] ItemList;
}
