/*
 * Runs the enemy wizard's attack loop. Each cycle waits out pauses and any extra sleep delay, then
 * skips while the player is dead. The aim toward the player is computed on the first cycle, and
 * again after the player dies. The hand swings toward that aim in 8 steps, a pooled FireBall is
 * fired along the aim with a matching layer, and the hand swings back in 10 steps. The loop ends
 * when this character dies.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Character
/// </summary>
public class WizardCharacter : BaseCharacter
{
	/// <summary>
	/// Magics from?
	/// </summary>
	public GameObject fireFrom;

	private void Start() {
		if (IsEnemy) {
			StartCoroutine(_WaitToAI());
		}
	}

	/// <summary>
	/// Waits to AI.
	/// </summary>
	/// <returns>The wait to AI.</returns>
	private IEnumerator _WaitToAI() {              //Automatic Attack
		
		float startAngle = axisHand.transform.localEulerAngles.z;
		// Right-handed characters add 180 degrees to the reference direction, and unit = -1 also
		// makes them rotate the opposite way.
		float originAngle = (IsRightHand ? startAngle + 180f : startAngle) * Mathf.Deg2Rad;
		Vector2 originVector = new Vector2 (Mathf.Cos(originAngle), Mathf.Sin(originAngle));

		bool hasResult = false;
		int toAngle = 0;
		int unit = IsRightHand ? -1 : 1;
		Vector2 directVector = Vector2.zero;

		while (true) {

			//Wait to the Next Shoot
			yield return new WaitForSeconds (0.4f);
			yield return new WaitUntil (() => !GameController.instance.IsPause);
			yield return new WaitForSeconds (_sleepByDreamSecond);
			// The extra delay is used once and then cleared.
			_sleepByDreamSecond = 0;

			//if died then try again later
			if (GameController.instance.myCharacter.IsDied) {
				// Clearing hasResult makes the aim be recomputed on the next live cycle.
				hasResult = false;
				continue;
			}

			int fromAngle = (int)axisHand.transform.eulerAngles.z;

			//Get To angle (only first time)
			if (!hasResult) {
				directVector = GameController.instance.myCharacter.transform.position - axisHand.transform.position;
				// Vector2.Angle is unsigned, 0 to 180, so the turn direction comes only from unit.
				_correctAngle = (int)Vector2.Angle (directVector, originVector);

				toAngle = (int)(axisHand.transform.eulerAngles.z + unit * _correctAngle);

				hasResult = true;
				SetDirect (directVector);

				//Set backto origin angle
				axisHand.transform.eulerAngles = new Vector3 (0, 0, fromAngle);
			}

			//If died, exit
			if (IsDied) {
				// Ends the coroutine for good once this character is dead.
				break;
			}

			//Increase Angle
			int step = Mathf.Abs (fromAngle - toAngle) / 8;
			for (int i = 0; i < 8; i++) {
				fromAngle += unit * step;
				axisHand.transform.eulerAngles = new Vector3 (0, 0, fromAngle);
				yield return new WaitForSeconds (0.001f);
			}

			yield return new WaitUntil (() => !GameController.instance.IsPause);
			yield return new WaitForSeconds (0.15f);

			//for enemies
			FireBall fireBall = PoolManager.instance.Spawn<FireBall>("FireBall");
			fireBall.gameObject.transform.position = fireFrom.transform.position;
			// Fires along the direction captured when the aim was computed, not the player's
			// current position.
			fireBall.Direct = directVector.normalized;
			fireBall.gameObject.SetActive (true);

			//Change Layer

			if (gameObject.layer == GameController.LAYER_ENEMY_CHARACTER) {
				fireBall.gameObject.layer = GameController.LAYER_ENEMY_MAGIC;

				// Iterating a Transform visits direct children only, so deeper descendants keep
				// their layer.
				foreach (Transform t in fireBall.transform) {
					t.gameObject.layer = GameController.LAYER_ENEMY_MAGIC;
				}
			} else if (gameObject.layer == GameController.LAYER_MY_CHARACTER) {
				fireBall.gameObject.layer = GameController.LAYER_MY_MAGIC;

				foreach (Transform t in fireBall.transform) {
					t.gameObject.layer = GameController.LAYER_MY_MAGIC;
				}
			}



			AudioManager.instance.Play (AudioListing.ShootFireBall);

			//Back Attack

			yield return new WaitForSeconds (0.5f);

			//Decrease Angle
			step = Mathf.Abs (fromAngle - (int)startAngle) / 10;
			for (int i = 0; i < 10; i++) {
				fromAngle -= unit * step;
				axisHand.transform.eulerAngles = new Vector3 (0, 0, fromAngle);
				yield return new WaitForSeconds (0.001f);
			}

			yield return new WaitForSeconds (2);
		}
	}
}
