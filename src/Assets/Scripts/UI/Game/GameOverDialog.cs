/*
 * Presents the end-of-run summary. Show copies the run counters from PlayingData, then activates
 * the dialog, which runs OnEnable. OnEnable resets the labels, locks the buttons, shows a banner
 * and starts _Effect. _Effect counts up kills, headshots, accuracy and coins, applies an accuracy
 * coin bonus, then adds the run's totals into GameData and saves. Only after that are the menu,
 * replay and share buttons unlocked. OnWatchVideo grants extra coins after a successful rewarded
 * ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;

public class GameOverDialog : BaseDialog {
	public Text KillText;
	public Text HeadshotText;
	public Text AccuracyText;
	public Text CoinText;

	public Button WatchVideo;
	public Button MenuButton;
	public Button ReplayButton;
	public Button ShareButton;

	private int _fromKill;
	private int _fromHeadshot;
	private int _fromAccuracy;
	private int _fromCoin;

	private int _shot;
	private int _kill;
	private int _headshot;
	private int _coin;

	private const float Speed = 0.001f;

	private void OnEnable() {
		WatchVideo.interactable = false;

		MenuButton.interactable = false;
		ReplayButton.interactable = false;
		ShareButton.interactable = false;

		KillText.text = "0";
		HeadshotText.text = "0";
		AccuracyText.text = "0%";
		CoinText.text = "+0";

		WatchVideo.interactable =  AdManager.instance.IsUnityAdReady ();

        // SHOW ADV
        AdManager.instance.ShowBanner ();

        //play
    	StartCoroutine(_Effect());
	}

	public override void Show ()
	{
		// These fields must be filled before base.Show, because activating the object starts
		// _Effect, which reads them.
		_shot = PlayingData.instance.Shot;
		_kill = PlayingData.instance.Kill;
		_headshot = PlayingData.instance.Headshot;
		_coin = PlayingData.instance.Coin;

		AudioManager.instance.Play (AudioListing.GameOver);

		base.Show ();

		LeaderboardManager.instance.SubmitScoreCombat (_kill);

		AnalyticsManager.instance.LogEvent ("GameOver", "shot: " + _shot + "; kill: " + _kill + "; headshot: " + _headshot + "; coin: " + _coin, "gameover");
    }

	public void OnWatchVideo() {
		AdManager.instance.ShowRewaredAd ((bool result) => {
			if (result) {
				// Bonus lies between a quarter and a half of the coins, upper bound exclusive; 20
				// coins gives 5 to 9, and below 4 coins the range yields 0, raised to 1.
				int score = Random.Range(_coin / 4, _coin / 2);
				if (score == 0) {
					score = 1;
				}
				CoinText.text = "+" + (_coin + score);
				GameData.GetData().coins += score;
				WatchVideo.interactable = false;
				AnalyticsManager.instance.LogEvent ("Rewarded Video", "Coin + " + score, "rewarded");

			}
		});
	}

	public void OnMenu() {
		DorrinexLoader.instance.LoadSceneA(Scene.home);
	}

	public void OnRestart() {
		DorrinexLoader.instance.LoadSceneA(Scene.game);
	}

	private IEnumerator _Effect() {
		WatchVideo.interactable = false;

		//Show Kill
		while (_kill > _fromKill) {
			_fromKill++;
			KillText.text = _fromKill.ToString();
			// Speed of 0.001 s means roughly one increment per frame.
			yield return new WaitForSeconds(Speed);
		}

		//Show Headshot
		while (_headshot > _fromHeadshot) {
			_fromHeadshot++;
			HeadshotText.text = _fromHeadshot.ToString();
			yield return new WaitForSeconds(Speed);
		}

		//Show Accuracy
		float percent = (float)_kill / _shot * 100;
		while (percent > _fromAccuracy) {
			_fromAccuracy++;
			AccuracyText.text = _fromAccuracy.ToString() + "%";
			yield return new WaitForSeconds(0.04f);
		}
		AccuracyText.text = percent.ToString ("#.##") + "%";

		//Show Coin
		_fromCoin = _coin;
		CoinText.text = _fromCoin.ToString();
		// Truncated multiplier by accuracy tier: at 30% the 25 tier applies, so 10 coins become
		// 13; below 15% no bonus.
		if (percent >= 50) {
			_coin = (int)(_coin * 1.5f);
		} else if (percent >= 25) {
			_coin = (int)(_coin * 1.3f);
		} else if (percent >= 15) {
			_coin = (int)(_coin * 1.1f);
		}

		while (_coin > _fromCoin) {
			_fromCoin++;
			CoinText.text = _fromCoin.ToString();
			yield return new WaitForSeconds(Speed);
		}

		//Save GameData
		GameData data = GameData.GetData();
		// Adds the bonus-adjusted coins and every run counter into the lifetime totals before
		// saving.
		data.coins += _coin;
		data.alcohols += PlayingData.instance.Alcohol;
		data.deaths += PlayingData.instance.Death;
		data.freeze += PlayingData.instance.Freeze;
		data.headshots += _headshot;
		data.hearts += PlayingData.instance.Heart;
		data.hit += PlayingData.instance.Hit;
		data.kills += _kill;
		data.shots += _shot;

		data.Save();

		//Enable Some Button
		MenuButton.interactable = true;
		ReplayButton.interactable = true;
		ShareButton.interactable = true;
		WatchVideo.interactable = AdManager.instance.IsUnityAdReady();
	}
}
