/*
 * Lets the player browse characters configured in Characters one at a time, with wrap-around
 * paging. A character unlocks when it is Selectable and lifetime kills reach its EnemiesKilled.
 * Selecting saves its CharacterName into GameData. Render(int) is the single place that clamps
 * index, shows the chosen model and updates every label and the select button.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Character condition.
/// </summary>
[System.Serializable]
public class CharacterCondition {
	
	public GameObject CharacterObject;
	public string CharacterName;
	public string CharacterRealName;
	public Color CharacterRealNameColor;

	public int EnemiesKilled;
	public bool Selectable = true;
}

/// <summary>
/// Character select dialog.
/// </summary>
public class CharacterSelectDialog : BaseDialog {
	public Button next;
	public Button previous;
	public Button select;

	public Text condition;
	public Text selectText;
	public Text characterName;

	public CharacterCondition[] Characters;
	private int index;

	/// <summary>
	/// Hides every model, then opens on the saved character; if that name matches no entry, nothing
	/// is rendered and index keeps its previous value.
	/// </summary>
	private void OnEnable () {
		select.interactable = false;

		foreach (CharacterCondition cObj in Characters) {
			cObj.CharacterObject.SetActive (false);
		}

		//READ FROM CACHE
		string name = GameData.GetData().CharacterSelecteted;
		Render(name);
	}

	/// <summary>
	/// Moves to next character.
	/// </summary>
	public void OnNextPageButton() {
		// Pre-increment passes the new index to Render, which wraps it back into range.
		Render (++index);
	}

	/// <summary>
	/// Moves to prevois character.
	/// </summary>
	public void OnPreviousPageButton() {
		Render (--index);
	}

	/// <summary>
	/// Selects the character and save to cache.
	/// </summary>
	public void OnSelectButton() {
		// Re-checks the unlock rules even though the button is disabled when they fail.
		if (Characters [index].Selectable && GameData.GetData().kills >= Characters [index].EnemiesKilled) {
			GameData.GetData ().CharacterSelecteted = Characters [index].CharacterName;
			GameData.GetData ().Save ();
			select.interactable = false;

			selectText.text = "Selected";

			AnalyticsManager.instance.LogEvent ("Character", Characters [index].CharacterName, "character");
		}
	}

	/// <summary>
	/// Render character condition.
	/// </summary>
	/// <param name="curr">Curr.</param>
	private void Render(int curr) {

		// Wraps in both directions; with 4 characters, -1 becomes 3 and 4 becomes 0.
		if (curr < 0) {
			curr = Characters.Length - 1;
		} 

		if (curr >= Characters.Length) {
			curr = 0;
		}
		//Set INDEX to current
		index = curr;

		foreach (CharacterCondition cObj in Characters) {
			cObj.CharacterObject.SetActive (false);
		}
			
		Characters [index].CharacterObject.SetActive (true);

		if (!Characters[index].Selectable) {
			condition.text = "New characters will coming soon!";
		} else if (Characters[index].EnemiesKilled > 0 && GameData.GetData().kills < Characters[index].EnemiesKilled) {
			condition.text = "Kill " + Characters[index].EnemiesKilled + " enemies to unlock (" + (Characters[index].EnemiesKilled - GameData.GetData().kills) + " left)";
		} else {
			condition.text = string.Empty;
		}

		// Enabled only for an unlocked, selectable character that is not already the saved one.
		select.interactable = GameData.GetData().kills >= Characters[index].EnemiesKilled && GameData.GetData().CharacterSelecteted != Characters[index].CharacterName && Characters[index].Selectable;
		selectText.text = GameData.GetData().CharacterSelecteted == Characters[index].CharacterName ? "Selected" : "Select";
		characterName.text = Characters [index].CharacterRealName;
		characterName.color = Characters [index].CharacterRealNameColor;
			
	}

	/// <summary>
	/// Render character conditon
	/// </summary>
	/// <param name="charName">Char name.</param>
	private void Render(string charName) {
		// Linear search by CharacterName; the first match is rendered and an unknown name changes
		// nothing.
		int i = 0;
		foreach (CharacterCondition cObj in Characters) {
			if (cObj.CharacterName == charName) {
				Render (i);
				break;
			}
			i++;
		}
	}

	/// <summary>
	/// OKs the button.
	/// </summary>
	public void OKButton() {
		foreach (CharacterCondition cObj in Characters) {
			cObj.CharacterObject.SetActive (false);
		}
		Hide ();
	}
}
