/*
 * Rocks the z rotation between 5 and -25 degrees, each sweep lasting about a third of a second.
 */
using UnityEngine;

public class FunnyHead : MonoBehaviour
{
	private float _time = 0f;
	float from = 5f;
	float to = -25f;

	int _mul = 1;

	private void Update ()
	{
		_time += Time.deltaTime * 3 * _mul;

		transform.localEulerAngles = new Vector3 (0, 0, Mathf.Lerp (from, to, _time));

		if (_time > 1f || _time < 0f) {
			_mul = -_mul;
		}
	}
}
