/*
 * Plays the particle system on the same object when asked.
 */
using UnityEngine;

public class Bleeding : MonoBehaviour
{
    public void Play()
    {
        GetComponent<ParticleSystem>().Play();
    }
}
