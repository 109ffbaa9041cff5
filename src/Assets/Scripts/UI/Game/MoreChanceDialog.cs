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

		moreChangeButton.interactable = MonoSingleton<AdManager>.instance.IsUnityAdReady();

        MonoSingleton<AdManager>.instance.ShowBanner ();
    }

	private IEnumerator _CountDown () {
		while (_val >= 0) {
			countdownText.text = _val.ToString();
			_val--;

			yield return new WaitForSeconds(1);
		}

		EndGame();
	}

	public void OnVideoButton() {
		StopAllCoroutines();
		MonoSingleton<AdManager>.instance.ShowRewaredAd ((bool result) => {
			if (result) {
				PlayOn ();
				MonoSingleton<AnalyticsManager> .instance.LogEvent ("Rewarded Video", "MoreChance", "rewarded");
			} else {
				StartCoroutine(_CountDown());
			}
		});
	}

	private void PlayOn() {
		MonoSingleton<AdManager>.instance.HideBanner ();

		MonoSingleton<GameController> .instance.OnOneMoreChance(true);
		
		gameObject.SetActive (false);
	}

	private void EndGame() {
		MonoSingleton<HUDCombat> .instance.OnGameOver ();
		Hide ();
	}
}
