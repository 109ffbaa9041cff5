/*
 * One shop entry. SetData fills the labels and sets up the buy and equip buttons from the item
 * model and the player's current coins and inventory. Consumable items are bought in
 * Quantity-sized batches and equipped into a skill array, while non-consumable items are bought
 * once and equipped by setting BowSelected. After a purchase or a bow equip, the row asks its
 * ShopDialog to redraw the tab, which rebuilds every row from GameData.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopItemRow : MonoBehaviour
{
    public ShopDialog ShopDialog;
    public Image thumb;
    public Text badge;
    public Text caption;
    public Text description;
    public Text price;
    public Button eqip;
    public Button buy;

    private ShopItemModel _data;

    public void OnEquipButton()
    {
        // Equipping requires the item to be in the inventory; the amount held is not checked here.
        if (GameData.GetData().Inventory.Contain(_data.ItemId) == false)
            return;

        if (_data.PurchaseType == PurchaseType.Consume)
        {
            OnEquipConsumeItem();
        }
        else
        {
            OnEquipNonConsumeItem();
        }
    }

    public void OnBuyButton()
    {
        // Both kinds of purchase need coins at least equal to the price; with too few coins the
        // press does nothing.
        if (GameData.GetData().coins < _data.Price)
            return;

        if (_data.PurchaseType == PurchaseType.Consume)
        {
            //buy consumable items
            GameData.GetData().coins -= _data.Price;
            GameData.GetData().Inventory.AddItem(_data.ItemId, _data.Quantity);
            GameData.GetData().Save();
            ShopDialog.Refresh();
            
            AnalyticsManager.instance.LogEvent("ConsumeItem", "Buy " + _data.ItemId, "shop", 1);
        }
        else if (_data.PurchaseType == PurchaseType.NonConsume)
        {
            //buy and equip bow and arrow items
            GameInventory inventory = GameData.GetData().Inventory;
            if (inventory.Contain(_data.ItemId) == false)
            {
                GameData.GetData().coins -= _data.Price;
                // A quantity of -1 marks an owned non-consumable, and SetData reads it back to
                // disable buying that bow again.
                inventory.AddItem(_data.ItemId, -1);
                GameData.GetData().Save();
                buy.interactable = false;
                ShopDialog.Refresh();
                AnalyticsManager.instance.LogEvent("NonConsumeItem", "Buy " + _data.ItemId, "shop", 1);
            }
        }
    }

    public void SetData(ShopItemModel data)
    {
        _data = data;
        thumb.sprite = data.ItemImage;
        // Batches show their size, so a caption of "Bomb" with Quantity 5 becomes "Bomb x5". A
        // quantity of 1 or less shows the caption alone.
        caption.text = data.Quantity > 1 ? data.Caption + " x" + data.Quantity : data.Caption;
        
        description.text = data.Description;
        price.text = data.Price.ToString();

        if(data.PurchaseType == PurchaseType.Consume)
        {
            badge.text = GameData.GetData().Inventory.GetItemAmount(data.ItemId).ToString();
            badge.transform.parent.gameObject.SetActive(true);
        } else
        {
            badge.transform.parent.gameObject.SetActive(false);
        }

        // Free items hide the buy button and the price and centre the equip button at y 0. Priced
        // items stack equip at y 42 above buy at y -42.
        if(data.Price == 0)
        {
            buy.gameObject.SetActive(false);
            RectTransform rect = eqip.GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, 0);
            price.transform.parent.gameObject.SetActive(false);
        } else
        {
            buy.gameObject.SetActive(true);
            RectTransform rect = eqip.GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, 42);
            RectTransform rect1 = buy.GetComponent<RectTransform>();
            rect1.anchoredPosition = new Vector2(rect1.anchoredPosition.x, -42);
            price.transform.parent.gameObject.SetActive(true);
        }

        if (data.ItemCategory == ItemCategory.Bow)
        {
            thumb.GetComponent<RectTransform>().sizeDelta = new Vector2(180, 180);
            thumb.gameObject.transform.localEulerAngles = new Vector3(0, 0, 30);
            // Buying a bow needs enough coins and an amount other than -1, the owned marker.
            // Equipping needs it owned and not already the selected bow.
            buy.interactable = (GameData.GetData().Inventory.GetItemAmount(data.ItemId) != -1 && GameData.GetData().coins >= data.Price) ? true : false;
            eqip.interactable = (GameData.GetData().BowSelected != data.ItemId && GameData.GetData().Inventory.Contain(data.ItemId) == true) ? true : false;
            
        } else
        {
            thumb.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 120);
            thumb.gameObject.transform.localEulerAngles = Vector3.zero;
            buy.interactable = (GameData.GetData().coins >= data.Price) ? true : false;
            // Consumables can be equipped only while at least one is held.
            eqip.interactable = GameData.GetData().Inventory.GetItemAmount(data.ItemId) > 0;
        }
    }

    private void OnEquipConsumeItem()
    {
        string[] skillSelected;
        // A CooldownTime of 0 sends the item to SkillSelected; any other value sends it to
        // SkillCooldownSelected.
        if (_data.CooldownTime == 0)
            skillSelected = GameData.GetData().SkillSelected;
        else
            skillSelected = GameData.GetData().SkillCooldownSelected;

        // An item already in the chosen array is not added twice.
        foreach (var id in skillSelected)
        {
            if (id == _data.ItemId)
                return;
        }

        int index = 0;
        foreach (var id in skillSelected)
        {
            // The first null or empty entry takes the item; if the array is full, the press does
            // nothing. ShopDialog.EquipItem then shows the item in the first free slot button
            // without redrawing the tab.
            if (string.IsNullOrEmpty(id) == true)
            {
                if (_data.CooldownTime == 0)
                    GameData.GetData().SkillSelected[index] = _data.ItemId;
                else
                    GameData.GetData().SkillCooldownSelected[index] = _data.ItemId;
                GameData.GetData().Save();
                ShopDialog.EquipItem(_data.ItemId);
                
                AnalyticsManager.instance.LogEvent("Inventory", "Equip " + _data.ItemId, "inventory", 1);
                return;
            }
            index++;
        }
    }

    private void OnEquipNonConsumeItem()
    {
        GameData.GetData().BowSelected = _data.ItemId;
        GameData.GetData().Save();
        ShopDialog.Refresh();
        
        AnalyticsManager.instance.LogEvent("Inventory", "Equip " + _data.ItemId, "inventory", 1);
    }
}
