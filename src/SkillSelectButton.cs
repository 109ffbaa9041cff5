/*
 * Slot button on the skill selection screen. Pressing a filled slot removes its skill from both
 * saved selection lists, saving after each removal, and then shows the slot as Empty. ShowItem
 * loads the icon named after the current SkillId, including the Empty one.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillSelectButton : MonoBehaviour {

    public Image Image;

    public string SkillId = "Empty";

    public void OnButton()
    {
        // Empty or placeholder slots ignore presses.
        if(string.IsNullOrEmpty(SkillId) || SkillId == "Empty")
            return;
        int index = 0;
        // Every matching entry is cleared, not just the first, and the slot keeps its position as
        // an empty string.
        foreach (var skill in GameData.GetData().SkillSelected)
        {
            if (skill == SkillId)
            {
                GameData.GetData().SkillSelected[index] = string.Empty;
                GameData.GetData().Save();
            }
            index++;
        }

        index = 0;

        foreach (var skill in GameData.GetData().SkillCooldownSelected)
        {
            if (skill == SkillId)
            {
                GameData.GetData().SkillCooldownSelected[index] = string.Empty;
                GameData.GetData().Save();
            }
            index++;
        }

        SkillId = "Empty";
        ShowItem();
    }

    public void ShowItem()
    {
        Image.sprite = Resources.Load<Sprite>("SkillImage/" + SkillId + "Skill");
        gameObject.SetActive(true);
    }
}
