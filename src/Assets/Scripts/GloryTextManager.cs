/*
 * Spawn takes a text from UIObjectPool and sets its word, color and scale. It places the text on
 * GameSceneManager's canvas at the screen spot of a world point, then starts a coroutine on this
 * manager that fades it out over LifeTime seconds and hands it back to the pool.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a glory word (Headshot, Excellent...) over the world, in a pooled UI text that fades away.
/// </summary>
public class GloryTextManager : MonoBehaviour
{
    public static GloryTextManager instance { get; private set; }

    public float LifeTime = 1;

    private void Awake()
    {
        instance = this;
    }

    public void Spawn(Vector3 position, Glory glory, Color color, float scale)
    {
        Text text = UIObjectPool.instance.Spawn<Text>("GloryText");
        text.text = glory.ToString();
        text.color = color;
        text.transform.localScale = Vector3.one * scale;
        text.transform.localPosition = Utils.GetUIPosition(GameSceneManager.instance.Canvas, GameSceneManager.instance.MainCamera, position);
        text.gameObject.SetActive(true);
        StartCoroutine(_Fade(text, color));
    }

    private IEnumerator _Fade(Text text, Color color)
    {
        for (float t = 0; t < LifeTime; t += Time.deltaTime)
        {
            // Only alpha changes, and it falls linearly: with LifeTime 1, at t = 0.25 alpha is
            // 0.75.
            text.color = new Color(color.r, color.g, color.b, 1 - t / LifeTime);
            yield return null;
        }
        UIObjectPool.instance.Despawn(text.gameObject);
    }
}
