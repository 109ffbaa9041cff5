/*
 * Base for dialogs: Show and Hide switch the game object on and off, and Show is virtual so
 * subclasses can gather data first.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseDialog : MonoBehaviour {
	public Image panel;
	public Color panelColor;
    public RectTransform rect;
	public RectTransform startFrom;

    public float Speed = 10f;

    public bool IsShow { get; set; }

	public virtual void Show ()
	{
		gameObject.SetActive (true);
	}

	public void Hide()
	{
		gameObject.SetActive (false);
	}
}
