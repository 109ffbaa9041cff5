using UnityEngine;

/// <summary>
/// Pools of the UI objects shown over the game (health bars, coins, glory texts), under the canvas.
/// </summary>
public class UIObjectPool : PoolManager
{
    public static new UIObjectPool instance { get; private set; }

    protected override void Awake()
    {
        instance = this;
    }

    public HealthBar Spawn(float maxHealth, float health)
    {
        HealthBar bar = Spawn<HealthBar>("HealthBar");
        bar.MaxHealth = maxHealth;
        bar.LastHealth = health;
        bar.gameObject.SetActive(true);
        return bar;
    }
}
