/*
 * Paints the assigned camera's background with the saved theme colour at start.
 */
using UnityEngine;

public class CameraThemeColor : MonoBehaviour
{
	public Camera camera;

	void Start () {
		camera.backgroundColor = GameData.GetData().GetThemeColor();
	}
	void Update () {
		
	}
}
