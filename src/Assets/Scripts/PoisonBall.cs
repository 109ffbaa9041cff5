using UnityEngine;

/// <summary>
/// The worm's poison: it flies along Direct like an arrow shot at full force, under gravity.
/// </summary>
public class PoisonBall : FireBall
{
    private Vector2 _velocity;

    private void OnEnable()
    {
        _velocity = Direct * 16;
    }

    protected override void Move()
    {
        _velocity.y -= Arrow.Gravity * Time.deltaTime;
        transform.position += (Vector3)(_velocity * Time.deltaTime);
    }
}
