/*
 * Offers a rewarded-video continue during a countdown from 5 to 0, one number per second. If the
 * countdown ends, the game is over and the dialog hides. A successful video resumes play through
 * GameController, and a failed one restarts the countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MoreChanceDialog : BaseDialog {
	public Text countdownText;
	public Button moreChangeButton;

	private int _val = 5;

	void OnEnable () {
		_val = 5;

		StartCoroutine(_CountDown());

		moreChangeButton.interactable = AdManager.instance.IsUnityAdReady();

        AdManager.instance.ShowBanner ();
    }

	private IEnumerator _CountDown () {
		// Displays 5 down to 0, six ticks and about six seconds, before EndGame.
		while (_val >= 0) {
			countdownText.text = _val.ToString();
			_val--;

			yield return new WaitForSeconds(1);
		}

		EndGame();
	}

	public void OnVideoButton() {
		StopAllCoroutines();
		AdManager.instance.ShowRewaredAd ((bool result) => {
			if (result) {
				PlayOn ();
				AnalyticsManager.instance.LogEvent ("Rewarded Video", "MoreChance", "rewarded");
			} else {
				// _val is not reset here, so the countdown resumes from where it stopped.
				StartCoroutine(_CountDown());
			}
		});
	}

	private void PlayOn() {
		AdManager.instance.HideBanner ();

		GameController.instance.OnOneMoreChance(true);
		
		gameObject.SetActive (false);
	}

	private void EndGame() {
		HUDCombat.instance.OnGameOver ();
		Hide ();
	}
}
