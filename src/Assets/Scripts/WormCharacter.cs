/*
 * Worm variant of BaseCharacter. Enemies start the shared AI coroutine with fireFrom as the
 * muzzle. SetDirect stores the aim and tilts the head to match. Shoot spawns a pooled PoisonBall
 * along Direct, gives it the shooter's magic layer, and counts shots only for the player.
 */
using UnityEngine;

/// <summary>
/// Character
/// </summary>
public class WormCharacter : BaseCharacter
{
	/// <summary>
	/// Magics from?
	/// </summary>
	public GameObject fireFrom;
	/// <summary>
	/// Direction
	/// </summary>
	[HideInInspector]
	public Vector2 Direct;

	private void Start() {
		if (IsEnemy) {
			StartCoroutine(_WaitToAI(fireFrom));
		}
	}

	public override void SetDirect(Vector2 direct) {
		if (IsDied) {
			return;
		}
		Direct = direct;

		// The unsigned angle from the facing axis gets a sign from y; aiming (1, -1) while facing
		// right gives 45, then -45.
		float percent = Vector2.Angle (direct, IsRightHand ? Vector2.left : Vector2.right);
		if (direct.y < 0) {
			percent = -percent;
		}
		// Right-handed characters mirror the tilt by flipping its sign.
		head.transform.localEulerAngles = new Vector3 (0, 0, percent * (IsRightHand ? -1 : 1));
	}

	public override void Shoot(float force = 16f) {
		if (IsDied) {
			return;
		}

		AudioManager.instance.Play (AudioListing.ShootFireBall);
		if (!IsEnemy) {
			// Only the player's shots feed the run accuracy in PlayingData.
			PlayingData.instance.Shot++;
		}

		PoisonBall _poisonBall = PoolManager.instance.Spawn<PoisonBall>("PoisonBall");
		_poisonBall.gameObject.transform.position = fireFrom.transform.position;
		_poisonBall.Direct = Direct.normalized;
		_poisonBall.gameObject.SetActive (true);

		//Change Layer
		if (gameObject.layer == GameController.LAYER_ENEMY_CHARACTER) {
			_poisonBall.gameObject.layer = GameController.LAYER_ENEMY_MAGIC;

			foreach (Transform t in _poisonBall.transform) {
				t.gameObject.layer = GameController.LAYER_ENEMY_MAGIC;
			}
		} else if (gameObject.layer == GameController.LAYER_MY_CHARACTER) {
			_poisonBall.gameObject.layer = GameController.LAYER_MY_MAGIC;

			foreach (Transform t in _poisonBall.transform) {
				t.gameObject.layer = GameController.LAYER_MY_MAGIC;
			}

		}
	}
}
