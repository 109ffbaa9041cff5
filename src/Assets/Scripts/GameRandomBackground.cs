/*
 * Shows a random background loaded from Resources by a path in Path. Refresh picks another index
 * and cross-fades the new sprite in on fadeSprite over half a second. Update then moves the sprite
 * into bg and clears fadeSprite.
 */
using UnityEngine;

public class GameRandomBackground : MonoBehaviour
{
	public SpriteRenderer bg;
	public SpriteRenderer fadeSprite;

	public string[] Path;

	private int _currentIndex;
	private bool _isBgChanging = false;
	private float _deltaTime;

	private void OnEnable() {
		_currentIndex = UnityEngine.Random.Range (0, Path.Length);
		bg.sprite = LoadBg(_currentIndex);
	}

	public void Refresh() {
		int index = UnityEngine.Random.Range (0, Path.Length);

		// Drawing the current index again leaves the background unchanged, with no fade.
		if (index != _currentIndex) {
			_currentIndex = index;

			Sprite newSprite = LoadBg (_currentIndex);
			fadeSprite.color = new Color (1f, 1f, 1f, 0f);
			fadeSprite.sprite = newSprite;
			_isBgChanging = true;
		}
	}

	private Sprite LoadBg(int index) {
		return Resources.Load<Sprite>(Path[index]);
	}

	private void Update() {
		if (_isBgChanging) {
			// Doubling deltaTime takes alpha from 0 to 1 in 0.5 s.
			_deltaTime += 	Time.deltaTime * 2;

			fadeSprite.color = new Color (1f, 1f, 1f, _deltaTime);

			if (_deltaTime >= 1.0f) {
				_deltaTime = 0f;
				_isBgChanging = false;

				bg.sprite = fadeSprite.sprite;
				fadeSprite.sprite = null;
			}
		}
	}
}
