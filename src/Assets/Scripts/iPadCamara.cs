/*
 * Sets orthographic size 6.66 whenever screen width divided by height is below 1.4.
 */
using UnityEngine;

public class iPadCamara : MonoBehaviour 
{
	public Camera Camera;
	void Start () {
		float ratio = (float)Screen.width / Screen.height;

		if (ratio < 1.4f) {
			Camera.orthographicSize = 6.66f;
		}
	}
}
