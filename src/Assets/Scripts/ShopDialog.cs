/*
 * Shop window with three tabs, each backed by a ShopItemList. ShowTab redraws the chosen tab: it
 * reuses pooled ShopItemRow clones of the model row, resizes the scroll content, and refreshes the
 * coin label and the skill slots. Rows call Refresh after a purchase, or EquipItem after
 * equipping, and both rely on _tabSelected remembering which tab is open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopDialog : BaseDialog
{
    public Image[] tabs;
    public Color tabOffColor;
    public ShopItemList[] ItemLists;
    public Text YourCoin;

    public RectTransform container;

    public ShopItemRow model;

    public SkillSelectButton[] SkillSelected;

    public float cellHeight = 200;
    public float spacing = 5;

    /// <summary>
    /// The row pool only grows. It reaches the size of the largest tab shown so far, and surplus
    /// rows are deactivated rather than destroyed.
    /// </summary>
    private List<ShopItemRow> _rows = new List<ShopItemRow>();

    // Default tab selected
    private int _tabSelected = 0;

    private void Start()
    {
        ShowTab(_tabSelected);
    }

    public void ShowTab(int tabIndex)
    {
        YourCoin.text = GameData.GetData().coins.ToString();
        OffAllTab();
        tabs[tabIndex].color = Color.white;

        int rowIndex = 0;
        ShopItemModel[] items = ItemLists[tabIndex].ItemList;
        foreach (var item in items)
        {
            if (_rows.Count > rowIndex)
            {
                _rows[rowIndex].SetData(item);
                _rows[rowIndex].gameObject.SetActive(true);

            }
            else
            {
                GameObject obj = Instantiate(model.gameObject, model.transform.parent);
                ShopItemRow row = obj.GetComponent<ShopItemRow>();
                row.SetData(item);

                _rows.Add(row);
                obj.SetActive(true);
            }

            rowIndex++;
        }

        for (; rowIndex < _rows.Count; rowIndex++)
        {
            _rows[rowIndex].gameObject.SetActive(false);
        }

        // Content height is (cellHeight + spacing) per item. For example, 6 items at the default
        // values give 6 × 205 = 1230.
        container.sizeDelta = new Vector2(container.sizeDelta.x, (cellHeight + spacing) * items.Length);
        // The template row stays hidden; its clones are activated one by one above.
        model.gameObject.SetActive(false);

        // Every slot is reset to the "Empty" marker first, so slots not filled below show no item.
        foreach(var skillSelect in SkillSelected)
        {
            skillSelect.SkillId = "Empty";
            skillSelect.ShowItem();
        }

        // Tab 0 shows the plain skill picks and tab 2 the cooldown picks. Null or empty ids are
        // skipped, and at most three are placed, packed to the front.
        if (tabIndex == 0  || tabIndex == 2)
        {
            
            string[] skillSelected;
            if (tabIndex == 0)
                skillSelected = GameData.GetData().SkillSelected;
            else skillSelected = GameData.GetData().SkillCooldownSelected;

            int index = 0;
            foreach(var skillId in skillSelected)
            {
                if (string.IsNullOrEmpty(skillId) == false)
                {
                    SkillSelected[index].SkillId = skillId;
                    SkillSelected[index].ShowItem();
                    index++;
                }
                if (index >= 3)
                    break;
            }
            
        }
        else
        {
            foreach (var skillSelect in SkillSelected)
            {
                skillSelect.gameObject.SetActive(false);
            }
        }
    }

    private void OffAllTab()
    {
        foreach (var tab in tabs)
            tab.color = tabOffColor;
    }

    public void OnTab0Button()
    {
        ShowTab(_tabSelected = 0);
    }

    public void OnTab1Button()
    {
        ShowTab(_tabSelected = 1);
    }

    public void OnTab2Button()
    {
        ShowTab(_tabSelected = 2);
    }

    /// <summary>
    /// Places the item in the first slot whose id is null, empty or "Empty". If no slot is free,
    /// nothing happens.
    /// </summary>
    public void EquipItem(string itemId, bool hasCooldown = false)
    {
        foreach (var skillBtn in SkillSelected)
        {
            if (string.IsNullOrEmpty(skillBtn.SkillId) || skillBtn.SkillId == "Empty")
            {
                skillBtn.SkillId = itemId;
                skillBtn.ShowItem();
                break;
            }
        }
    }

    public void Refresh()
    {
        ShowTab(_tabSelected);
    }
}
