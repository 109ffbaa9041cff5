/*
 * Button for consumable skills that act on the player character. Show loads the skill's shop data
 * by id and its inventory count. OnButton runs the skill matching SkillId, and only if the
 * character accepts it does it consume one item, update the badge and start a radial cooldown.
 * Update drains that cooldown over CooldownTime seconds while the game is not paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillButtonCooldown : MonoBehaviour
{
    public Image Image;
    public Text BadgeValue;
    public Image CooldownPanel;
    public float CooldownTime;

    /// <summary>
    /// True from a successful use until the cooldown fill reaches zero; OnButton ignores presses in
    /// the meantime.
    /// </summary>
    bool _willCooldown;

    public string SkillId
    {
        get;
        set;
    }

    ShopItemModel _data;

    public void Show()
    {
        _data = GetItemInfoBy(SkillId);
        // Without shop data, Show returns without showing the button.
        if (_data == null)
            return;

        CooldownTime = _data.CooldownTime;
        int value = GameData.GetData().Inventory.GetItemAmount(SkillId);
        // A negative amount hides the badge, while zero or more shows the number.
        if (value < 0)
        {
            BadgeValue.gameObject.SetActive(false);
        }
        else
        {
            BadgeValue.text = value.ToString();    
        }
        
        CooldownPanel.fillAmount = 0;
        Image.sprite = Resources.Load<Sprite>("SkillImage/" + SkillId + "Skill");
        gameObject.SetActive(true);
        
    }

    public void OnButton()
    {
        if (_willCooldown)
            return;
        Bow bow = (Bow)GameController.instance.myCharacter.weapon;
        if (bow == null || !bow.gameObject.activeSelf)
            return;

        int value = GameData.GetData().Inventory.GetItemAmount(SkillId);
        // Zero or negative stock blocks use, which includes items whose badge is hidden.
        if (value <= 0)
            return;

        // Set only when the character method reports success, so a refused skill costs nothing and
        // starts no cooldown; an unknown id does nothing.
        bool has = false;
        if (SkillId == "Health")
        {
            if (GameController.instance.myCharacter.StartHealing())
            {
                has = true;
                // The Heart and Alcohol counters rise only on successful heal and double-damage
                // uses.
                PlayingData.instance.Heart++;
            }

        }
        else if (SkillId == "HeadGuard")
        {
            if (GameController.instance.myCharacter.StartProtectHead())
                has = true;
      
        }
        else if (SkillId == "EnergyShield")
        {
            if (GameController.instance.myCharacter.ShowEnergyShield(_data.LifeTime))
                has = true;
        }
        else if (SkillId == "Alcohol")
        {
            if (GameController.instance.myCharacter.StartDoubleDamage(_data.LifeTime))
            {
                has = true;
                PlayingData.instance.Alcohol++;
            }
        }
        else if (SkillId == "ChangePosition")
        {
            if (GameController.instance.myCharacter.StartChangingPosition())
                has = true;
        }
        else if (SkillId == "Meteor")
        {
            if (GameController.instance.myCharacter.CallMeteor())
                has = true;
        }

        if (has)
        {
            value--;
            GameData.GetData().Inventory.ConsumeItem(SkillId);
            if (value <= 0)
            {
                // Disables the button when the last item is used, while the cooldown still runs.
                GetComponent<Button>().interactable = false;   
            }
            
            BadgeValue.text = value.ToString();
            CooldownPanel.fillAmount = 1;
            _willCooldown = true;
        }

        
    }

    void Update()
    {
        if (_willCooldown && !GameController.instance.IsPause)
        {
            // The fill starts at 1 and drops by deltaTime over CooldownTime; with CooldownTime 5
            // it empties after 5 unpaused seconds.
            CooldownPanel.fillAmount -= Time.deltaTime/CooldownTime;
            if (CooldownPanel.fillAmount <= 0)
            {
                _willCooldown = false;
            }

        }
    }

    /// <summary>
    /// Linear search across all item groups. The first match wins, and null means the id is
    /// unknown.
    /// </summary>
    private ShopItemModel GetItemInfoBy(string itemId)
    {
        foreach (ShopItemList group in GameController.instance.ItemInfo)
        {
            foreach (ShopItemModel itemData in group.ItemList)
            {
                if (itemData.ItemId == itemId)
                {
                    return itemData;
                }
            }
        }
        return null;
    }
}
