/*
 * Holds the player's options, stats, coins, selections and inventory in one serializable object.
 * It is loaded from PlayerPrefs JSON on first access and cached, so every caller shares the same
 * instance. Changes are written only when Save is called.
 */
using UnityEngine;

/// <summary>
/// The player's saved data: options, stats, coins and inventory, kept in PlayerPrefs as JSON.
/// </summary>
[System.Serializable]
public class GameData
{
    private const string Key = "GameData";

    private static readonly Color[] ThemeColors =
    {
        new Color(0.16f, 0.5f, 0.73f),
        new Color(0.15f, 0.68f, 0.38f),
        new Color(0.56f, 0.27f, 0.68f),
        new Color(0.83f, 0.33f, 0f),
        new Color(0.17f, 0.24f, 0.31f)
    };

    /// <summary>
    /// After the first GetData, this same object is returned, so edits from anywhere are visible
    /// everywhere.
    /// </summary>
    private static GameData _data;

    public bool sound = true;
    public bool music = true;
    public bool vibrate = true;
    public bool orbit = true;
    public bool leftHand;
    public bool hasTutorial;

    public int coins;
    public int kills;
    public int headshots;
    public int shots;
    public int hit;
    public int deaths;
    public int alcohols;
    public int freeze;
    public int hearts;

    public string CharacterSelecteted = "Male";
    public string BowSelected = "Bow";
    public string[] SkillSelected = { "", "", "" };
    public string[] SkillCooldownSelected = { "", "", "" };
    public GameInventory Inventory = new GameInventory();

    public static GameData GetData()
    {
        if (_data == null)
        {
            string json = PlayerPrefs.GetString(Key, string.Empty);
            // With no saved value, the field defaults apply: all sounds on, Male, Bow, three empty
            // skill slots.
            _data = json == string.Empty ? new GameData() : JsonUtility.FromJson<GameData>(json);
        }
        return _data;
    }

    public void Save()
    {
        PlayerPrefs.SetString(Key, JsonUtility.ToJson(this));
        PlayerPrefs.Save();
    }

    public Color GetThemeColor()
    {
        // The int range excludes the maximum, so any of the five colours can come back, and each
        // call may differ.
        return ThemeColors[Random.Range(0, ThemeColors.Length)];
    }
}
