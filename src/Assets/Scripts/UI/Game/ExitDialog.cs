/*
 * Yes quits the application except in the macOS editor; No hides the dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitDialog : BaseDialog {
	public void OnYes() {
		
		if (Application.platform != RuntimePlatform.OSXEditor) {
			Application.Quit ();
		}
	}

	public void OnNo() {
		Hide ();
	}
}
