/*
 * Abstract base for a character's weapon. Subclasses implement Shoot, while the base provides aim
 * rotation, a timed double-damage flag, and empty hooks for despawning held items and for reacting
 * to the player's death.
 */
using UnityEngine;

public abstract class BaseWeapon : MonoBehaviour
{
    public bool IsRightHand;
    public abstract void Shoot(float force = 16);
    protected bool IsDoubleDamage;
    /// <summary>
    /// Measures the angle from the direction the weapon faces, caps it at 70 degrees and negates it
    /// when aiming down; for example, direct (1,-1) on a left-hand weapon gives -45.
    /// </summary>
    public virtual void SetDirect(Vector2 direct)
    {
        float angle = Vector2.Angle(IsRightHand ? Vector2.left : Vector2.right, direct);
        if (angle > 70)
            angle = 70;
        if (direct.y < 0)
            angle = -angle;
        transform.localEulerAngles = new Vector3(0, 0, angle);
    }

    public virtual void DespawnSubItem()
    {

    }

    /// <summary>
    /// Each call starts its own timer, so with overlapping calls the flag clears when the earliest
    /// timer ends.
    /// </summary>
    public void SetDoubleDamage(float lifeTime)
    {
        IsDoubleDamage = true;
        StartCoroutine(_WaitToEndDoubleDamage(lifeTime));
    }

    System.Collections.IEnumerator _WaitToEndDoubleDamage(float lifeTime)
    {
        yield return new WaitForSeconds(lifeTime);
        IsDoubleDamage = false;
    }

    public virtual void OnPlayerDied()
    {
        
    }
}
