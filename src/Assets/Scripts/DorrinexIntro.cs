/*
 * Deactivates its own game object when OnClose is called, closing the panel.
 */
using UnityEngine;

public class DorrinexIntro : MonoBehaviour 
{
	public void OnClose() {
		gameObject.SetActive (false);
	}
}
