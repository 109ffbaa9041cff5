/*
 * Drives a persistent loading screen. On first start it records the session time in PlayerPrefs,
 * fades the panel toward the theme colour in Update, then loads the home or tutorial scene once.
 * LoadScene and LoadSceneA fade the panel, logo and text in, wait half a second and load the scene
 * asynchronously. When the new level arrives, OnLevelWasLoaded fades them out and hides
 * loadingObject. The static instance is set in Awake, and DontDestroyOnLoad keeps this object
 * alive across scenes so that later loads can reuse it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DorrinexLoader : MonoBehaviour
{
	public static DorrinexLoader instance;

	public GameObject loadingObject;
	public Image panel;
	public Image logo;
	public Text loadingText;

	[HideInInspector]
	public Color fromColor;
	[HideInInspector]
	public Color toColor;
	[HideInInspector]
	public float colorTime;

	/// <summary>
	/// Ticks of the first recorded session, read back from PlayerPrefs or set to the current time.
	/// </summary>
	public static long StartSessonTime;

	private bool willLoadHomeScene = true;

	private void Awake() {
		instance = this;
	}

	void Start () 
	{
		Application.targetFrameRate = 60;

		// A missing stored value means this is the first session, so the current ticks are stored
		// and saved at once.
		if (PlayerPrefs.GetString ("FirstSessionTime", string.Empty) == string.Empty) {
			StartSessonTime = System.DateTime.Now.Ticks;
			PlayerPrefs.SetString ("FirstSessionTime", StartSessonTime.ToString ());
			PlayerPrefs.Save ();
		} else if(!long.TryParse (PlayerPrefs.GetString ("FirstSessionTime", string.Empty), out StartSessonTime)) {
			// Reached when the stored value does not parse as a long; it is replaced with the
			// current ticks.
			StartSessonTime = System.DateTime.Now.Ticks;
			PlayerPrefs.SetString ("FirstSessionTime", StartSessonTime.ToString ());
			PlayerPrefs.Save ();
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		DontDestroyOnLoad (this.gameObject);
		toColor = GameData.GetData ().GetThemeColor ();
	}
		
	void Update () 
	{
		// colorTime grows by 0.001 per frame, so this branch lasts 100 frames, about 1.7 s at 60
		// fps, with a lerp factor that rises from 0.001 to 0.1.
		if (colorTime < 0.1f) {
			colorTime += 0.001f;
			panel.color = Color.Lerp (panel.color, toColor, colorTime);
		} else {
			fromColor = toColor;
			// The flag makes the initial scene change happen only once, although later loads reset
			// colorTime and rerun the lerp.
			if (willLoadHomeScene) {
				willLoadHomeScene = false;

				if (GameData.GetData ().hasTutorial) {
					SceneManager.LoadScene (Scene.home.ToString());
				} else {
					//load Tutorial
					GameController.gameMode = GameMode.Tutorial;
					SceneManager.LoadScene (Scene.tutorial.ToString ());
				}
	        }
		}
	}

	void OnLevelWasLoaded (int level) 
	{
		StartCoroutine (_FadeOutLoading());
	}

	public static void LoadScene(Scene name) {

		// With no loader in the scene, the target scene loads directly without any fade.
		if (instance == null) {
			SceneManager.LoadSceneAsync (name.ToString ());
			return;
		} else {
			instance.toColor = GameData.GetData().GetThemeColor();
			instance.colorTime = 0;
			instance.LoadSceneA (name);
		}	
	}

	public void LoadSceneA (Scene name)
	{
		// Loading the game scene shows an interstitial ad before the fade starts.
		if (name == Scene.game) {
			AdManager.instance.ShowInterstital ();
		}

		instance.toColor = GameData.GetData().GetThemeColor();
		instance.colorTime = 0;


		loadingObject.SetActive (true);
		StartCoroutine (_WaitToLoadScene (name.ToString()));
	}

	public void SetStatusText (string text)
	{
		loadingText.text = text;
	}
		
	private IEnumerator _WaitToLoadScene(string sceneName)
	{
		while(true)
		{
			yield return new WaitForSeconds(0.001f);
			float alpha = panel.color.a;
			// Each step adds 0.08 alpha, so fading in from 0 takes 13 steps, clamped at 1; the
			// 0.001 s wait gives about one frame per step.
			alpha += 0.08f;
			if (alpha > 1)
				alpha = 1;

			panel.color = new Color(panel.color.r, panel.color.g, panel.color.b, alpha);
			logo.color = new Color(logo.color.r, logo.color.g, logo.color.b, alpha);
			loadingText.color = new Color(loadingText.color.r, loadingText.color.g, loadingText.color.b, alpha);

			if (alpha >= 1f) {
				break;
			}
		}

		// Forces a fully opaque overlay before the scene switch, whatever the loop left.
		panel.color = new Color(panel.color.r, panel.color.g, panel.color.b, 1f);
		logo.color = new Color(logo.color.r, logo.color.g, logo.color.b, 1f);
		loadingText.color = new Color(loadingText.color.r, loadingText.color.g, loadingText.color.b, 1f);

		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadSceneAsync(sceneName);

	}

	/// <summary>
	/// Mirrors the fade-in, taking 0.08 alpha off per step, then deactivates the loading object
	/// once it is transparent.
	/// </summary>
	private IEnumerator _FadeOutLoading()
	{
		while (true) 
		{
			yield return new WaitForSeconds (0.001f);
			float alpha = panel.color.a;
			alpha -= 0.08f;

			if (alpha < 0f)
				alpha = 0f;
			
			panel.color = new Color (panel.color.r, panel.color.g, panel.color.b, alpha);
			logo.color = new Color (logo.color.r, logo.color.g, logo.color.b, alpha);
			loadingText.color = new Color (loadingText.color.r, loadingText.color.g, loadingText.color.b, alpha);

			if (alpha <= 0)
				break;
		}

		loadingObject.SetActive (false);
	}
}
