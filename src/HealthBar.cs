/*
 * A floating health bar whose thumb width tracks health as a fraction of MaxBar. MaxHealth and
 * LastHealth must be set before enabling, because OnEnable sizes the thumb from them. UpdateHealth
 * then animates toward the new value. The group fades every frame, and the bar returns to the UI
 * pool once invisible.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour 
{
    public CanvasGroup CanvasGroup;
    public RectTransform thumb;
    public float MaxBar;

    public float MaxHealth
    {
        get;
        set;
    }

    public float LastHealth
    {
        get;
        set;
    }

    private float _currentHealth;
    private bool _change;

    void OnEnable()
    {
        CanvasGroup.alpha = 1;
        _change = false;
        _currentHealth = MaxHealth;
        // For example, LastHealth 30 of MaxHealth 100 with MaxBar 200 sets the right offset to 60.
        float transLastOffset = LastHealth/MaxHealth*MaxBar;
        thumb.offsetMax = new Vector2(transLastOffset, thumb.offsetMax.y);
    }

    public void UpdateHealth(float health)
    {
        CanvasGroup.alpha = 1;
        _currentHealth = health;
        _change = true;
    }

    void Update()
    {
        if (_change)
        {
            float transOffset = _currentHealth / MaxHealth * MaxBar;
            // Closes the gap by 6 times deltaTime each frame and stops once within 0.001.
            thumb.offsetMax = Vector2.Lerp(thumb.offsetMax, new Vector2(transOffset, thumb.offsetMax.y), 6*Time.deltaTime);
            if (Mathf.Abs(thumb.offsetMax.x - transOffset) < 0.001f)
            {
                _change = false;
            }
        }
        // Fades by a fixed 0.01 per frame, so the bar vanishes about 100 frames after the last
        // UpdateHealth, however long that takes.
        CanvasGroup.alpha -= 0.01f;
        if (CanvasGroup.alpha <= 0)
        {
            // Resets to full width before returning to the pool.
            thumb.offsetMax = new Vector2(MaxBar, thumb.offsetMax.y);
            UIObjectPool.instance.Despawn(gameObject);
        }
    }
}
