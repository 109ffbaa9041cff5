/*
 * Moves an arrow by hand each frame once Shoot gives it a velocity along its right axis, with
 * gravity lowering the vertical speed and the sprite turned to face its flight. Each frame its tip
 * is tested against colliders. An opposing shield despawns the arrow. An opposing character stops
 * it and parents it to the struck collider, then reports the hit to the character or, in training,
 * to the target. Leaving the view at a side or the bottom despawns it. The arrow's layer decides
 * which side is opposing.
 */
using UnityEngine;

/// <summary>
/// An arrow: shot, it flies along its nose under gravity, and sticks in the first character its tip reaches.
/// </summary>
public class Arrow : MonoBehaviour
{
    public const float Gravity = 9.81f;

    public bool IsRightHand;
    public float DefaultDamage = 1;
    public float Damage = 1;
    public Vector3 Tip = new Vector3(0.5f, 0, 0);

    private Vector2 _velocity;
    private bool _flying;

    private void OnEnable()
    {
        // A pooled arrow is reused, so this keeps it still until Shoot is called again.
        _flying = false;
    }

    public void Shoot(float force)
    {
        _velocity = transform.right * force;
        _flying = true;
    }

    private void Update()
    {
        if (!_flying)
            return;

        _velocity.y -= Gravity * Time.deltaTime;
        transform.position += (Vector3)(_velocity * Time.deltaTime);
        // The 180° yaw of right-handed arrows mirrors the local x axis, so x is negated to get the
        // pitch; e.g. velocity (-4, 3) gives atan2(3, 4), about 36.9°.
        float angle = Mathf.Atan2(_velocity.y, IsRightHand ? -_velocity.x : _velocity.x) * Mathf.Rad2Deg;
        transform.eulerAngles = new Vector3(0, IsRightHand ? 180 : 0, angle);

        Vector3 tip = transform.TransformPoint(Tip);
        bool mine = gameObject.layer == GameController.LAYER_MY_ARROW;
        foreach (Collider2D c in Physics2D.OverlapPointAll(tip))
        {
            int layer = c.gameObject.layer;
            // The loop stops at the first matching collider, so when a shield and a character are
            // both under the tip, the order of the overlap results decides.
            if (layer == (mine ? GameController.LAYER_ENEMY_SHIELD : GameController.LAYER_MY_SHIELD))
            {
                Despawn();
                return;
            }
            if (layer == (mine ? GameController.LAYER_ENEMY_CHARACTER : GameController.LAYER_MY_CHARACTER))
            {
                _flying = false;
                transform.parent = c.transform;
                BaseCharacter character = c.GetComponentInParent<BaseCharacter>();
                // A headshot is a hit on the head's transform or on anything below it.
                if (character != null)
                    character.OnArrowHit(this, tip, IsPartOf(c.transform, character.head.transform));
                else if (GameController.gameMode == GameMode.Training)
                    GameController.instance.TrainingManager.OnTargetHit(c.transform, tip);
                return;
            }
        }

        Vector3 view = Camera.main.WorldToViewportPoint(tip);
        // There is no upper bound, so an arrow that rises above the view keeps flying until it
        // falls back in or leaves at a side or the bottom.
        if (view.x < -0.1f || view.x > 1.1f || view.y < -0.1f)
        {
            Despawn();
            if (GameController.gameMode == GameMode.Training)
                GameController.instance.TrainingManager.OnArrowLanded();
        }
    }

    private static bool IsPartOf(Transform t, Transform ancestor)
    {
        for (; t != null; t = t.parent)
            if (t == ancestor)
                return true;
        return false;
    }

    public void Despawn()
    {
        _flying = false;
        // PoolManager.instance is set only by PoolManager's own Awake, which UIObjectPool
        // overrides without calling, so this is never the UI pool.
        PoolManager.instance.Despawn(gameObject);
    }
}
