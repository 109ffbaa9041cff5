/*
 * Toggle button for an arrow skill in combat. Selecting it switches the player's bow to the
 * skill's arrow type when stock remains and deselects other skills, and pressing again reverts to
 * ordinary arrows. Show refreshes the count and icon from the inventory. OnConsume decrements the
 * badge and, when stock runs out, toggles off and disables the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillButton : MonoBehaviour
{
    public Image Image;
    public Text BadgeValue;
    public Image SelectedMask;

    public string SkillId
    {
        get;
        set;
    }

    private int Value
    {
        get;
        set;
    }

    public void OnButton()
    {
        // The cast throws if the weapon is not a Bow, while a null weapon stays null and returns
        // early.
        Bow bow = (Bow)GameController.instance.myCharacter.weapon;
        if (bow == null || !bow.gameObject.activeSelf)
            return;

        if (!SelectedMask.gameObject.activeSelf)
        {
            if (GameData.GetData().Inventory.GetItemAmount(SkillId) > 0)
            {
                // SkillId must be an ArrowType member name, or Enum.Parse throws.
                bow.SwitchArrowTo((ArrowType) System.Enum.Parse(typeof (ArrowType), SkillId));
            }
            HUDCombat.instance.UnSelectedAllSkill();
        }
        else
        {
            bow.SwitchArrowTo(ArrowType.Arrow);
        }
        
        SelectedMask.gameObject.SetActive(!SelectedMask.gameObject.activeSelf);
    }

    public void Show()
    {
        Value = GameData.GetData().Inventory.GetItemAmount(SkillId);
        SelectedMask.gameObject.SetActive(false);
        BadgeValue.text = Value.ToString();
        Image.sprite = Resources.Load<Sprite>("SkillImage/" + SkillId + "Skill");
        
        gameObject.SetActive(true);
        
    }

    public void OnConsume(bool stillHave)
    {
        Value--;
        BadgeValue.text = Value.ToString();
        if (!stillHave)
        {
            // Called while selected, OnButton switches back to ordinary arrows and hides the mask.
            OnButton();
            GetComponent<Button>().interactable = false;
        }
    }
}
