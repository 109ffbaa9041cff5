/*
 * Moves a pooled projectile in a straight line each frame, then checks what it overlaps. A shield
 * of the other side despawns it, and a character of the other side takes Damage before it
 * despawns. Leaving the sides or the bottom of the view also despawns it.
 */
using UnityEngine;

/// <summary>
/// Magic that flies straight along Direct and hits the other side's characters (a wizard's fire ball, a meteor).
/// </summary>
public class FireBall : MonoBehaviour
{
    [HideInInspector]
    public Vector2 Direct;
    public float Speed = 8;
    public float Damage = 1;

    protected virtual void Move()
    {
        transform.position += (Vector3)(Direct * Speed * Time.deltaTime);
    }

    private void Update()
    {
        Move();

        // The side comes from the layer. Layer 14 (my magic) looks for shield 13 and character 9;
        // any other layer looks for shield 12 and character 8.
        bool mine = gameObject.layer == GameController.LAYER_MY_MAGIC;
        foreach (Collider2D c in Physics2D.OverlapPointAll(transform.position))
        {
            int layer = c.gameObject.layer;
            if (layer == (mine ? GameController.LAYER_ENEMY_SHIELD : GameController.LAYER_MY_SHIELD))
            {
                PoolManager.instance.Despawn(gameObject);
                return;
            }
            BaseCharacter character = c.GetComponentInParent<BaseCharacter>();
            if (character != null && layer == (mine ? GameController.LAYER_ENEMY_CHARACTER : GameController.LAYER_MY_CHARACTER))
            {
                character.OnMagicHit(Damage, Direct);
                PoolManager.instance.Despawn(gameObject);
                return;
            }
        }

        Vector3 view = Camera.main.WorldToViewportPoint(transform.position);
        // Only the sides and the bottom are checked, with a 10% margin. A meteor spawned 8 units
        // above an enemy can therefore start above the view and fall into it.
        if (view.x < -0.1f || view.x > 1.1f || view.y < -0.1f)
            PoolManager.instance.Despawn(gameObject);
    }
}
