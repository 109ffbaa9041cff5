/*
 * Sizes the orthographic camera from the screen's height-to-width ratio at start, after keeping
 * the screen awake and capping the frame rate at 60. Landscape screens get a fixed position and a
 * fixed size of 4.5. Taller screens start from 5.94 and go through KeepHeight or KeepWidth. Those
 * two read and overwrite theCamera.orthographicSize, so the base size must be set before they run.
 */
using UnityEngine;

public class CameraConfig : MonoBehaviour
{
	public const float SCREEN_WIDTH = 1080;
	public const float SCREEN_HEIGHT = 1920;

	public const float SCREEN_WIDTH_LAND = 1200;
	public const float SCREEN_HEIGHT_LAND = 900;

	public Camera theCamera;

	public static CameraConfig instance { get; private set; }

	private void OnEnable() {
		instance = this;
	}

	private void Start() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;

		theCamera.orthographicSize = 5.94f;

		float ratio = (float)Screen.height / Screen.width;

		if (ratio < 1f) {
			float g1Height = Camera.main.orthographicSize * SCREEN_HEIGHT_LAND/ SCREEN_WIDTH_LAND;
			theCamera.orthographicSize = g1Height * Screen.width / Screen.height;

			theCamera.transform.position = new Vector3(-1.65f, -0.42f, -10f);
			theCamera.orthographicSize = 4.5f;
			return;
		}


		if (ratio < 1.51f) {
			KeepHeight ();
			theCamera.orthographicSize = 5.94f;
			return;
		}

		if (ratio < 1.71f) {
			KeepHeight();
			return;
		} 
		//16:10 (ipad)
		else if (ratio < 1.78f) {
			KeepWidth();
			return;
		}


		//16:9
		KeepWidth();
	}

	/// <summary>
	/// Keeps the half-width of a 1080x1920 screen at size 5.94, which is 3.34 units; a 1080x2340
	/// screen then gets size 3.34 * 2340 / 1080 = 7.24.
	/// </summary>
	private void KeepWidth() {
		//宽度不变
		float tmpWidth = theCamera.orthographicSize / SCREEN_HEIGHT * SCREEN_WIDTH;
		theCamera.orthographicSize = tmpWidth / Screen.width * Screen.height;
	}

	private void KeepHeight() {
		//高度不变
		float tmpHeight = theCamera.orthographicSize / SCREEN_WIDTH * SCREEN_HEIGHT;
		theCamera.orthographicSize = tmpHeight / Screen.height * Screen.width;

	}
}
