/*
 * A UI coin that scales in, waits an optional delay, moves from start to target along a logistic
 * curve, then fades out. Once faded, it tells the HUD to add a coin and returns itself to the UI
 * pool. Fly must be called after enabling to set the path.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coin : MonoBehaviour
{
    public static Color TransColor = new Color(1, 1, 1, 0);
    public Image img;
    Vector2 _from;
    Vector2 _to;
    float _time;
    float _timeAlpha;
    float _delay;

    void OnEnable()
    {
        // Time runs from -6 to 6, where 1/(1+e^-t) is about 0.0025 and 0.9975, so the move starts
        // and ends almost exactly at the endpoints.
        _time = -6;
        _timeAlpha = 0;
        img.color = Color.white;
        transform.localScale = Vector3.zero;
    }

    void Update()
    {
        transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, Time.deltaTime*4);
        if (_delay > 0)
        {
            _delay -= Time.deltaTime;
            return;
        }
        transform.position = Vector2.Lerp(_from, _to, 1 * (1/(1 + Mathf.Exp(-_time))));
        // At 8 units per second, the 12-unit span takes about 1.5 seconds.
        _time += Time.deltaTime*8;
        if (_time >= 6)
        {
            img.color = Color.Lerp(Color.white, TransColor, _timeAlpha);
            // The fade takes about half a second, and the position keeps being set during it.
            _timeAlpha += Time.deltaTime * 2;
            if (_timeAlpha >= 1)
            {
                HUDCombat.instance.OnCoinPlus();
                UIObjectPool.instance.Despawn(gameObject);
            }
        }
    }

    public void Fly(Vector2 from, Vector2 to, float delay = 0)
    {
        // from is a local position converted to world space through the transform, while to is
        // used directly as a world position.
        transform.localPosition = from;
        _from = transform.position;
        _to = to;
        _delay = delay;
    }
}
