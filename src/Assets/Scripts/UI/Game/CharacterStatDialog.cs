/*
 * Fills the stats labels from lifetime GameData once, in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterStatDialog : BaseDialog {
	public Text headshots;
	public Text coins;
	public Text accuracy;
	public Text shots;
	public Text kills;
	public Text deaths;

	public Text alcohols;
	public Text freeze;
	public Text hearts;

	private void Start() {
		GameData gameData = GameData.GetData ();

		headshots.text = gameData.headshots.ToString();
		coins.text = gameData.coins.ToString ();
		// Accuracy is hit / shots * 100 formatted with no decimals, so 2 hits from 3 shots shows
		// "67%"; zero shots skips the division.
		accuracy.text = gameData.shots == 0? "0%": ((float) gameData.hit / gameData.shots * 100f).ToString ("#,##") + "%";
		shots.text = gameData.shots.ToString ();
		kills.text = gameData.kills.ToString ();
		deaths.text = gameData.deaths.ToString ();
		alcohols.text = gameData.alcohols.ToString();
		freeze.text = gameData.freeze.ToString ();
		hearts.text = gameData.hearts.ToString ();
	}
}
