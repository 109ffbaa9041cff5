using UnityEngine;

/// <summary>
/// A shield around a character: its collider, on the shield layer it was given, stops the other side's shots.
/// </summary>
public class EnegyShield : MonoBehaviour
{
    public BaseCharacter followCharacter;
    public float TimeOut = 1;

    private float _time;

    private void OnEnable()
    {
        _time = 0;
    }

    private void Update()
    {
        if (followCharacter != null)
            transform.position = followCharacter.transform.position;

        _time += Time.deltaTime;
        if (_time >= TimeOut)
            PoolManager.instance.Despawn(gameObject);
    }
}
