/*
 * Registers an AudioSource with AudioManager while enabled, so the global sound toggle can mute it
 * by setting its volume to 0 or 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioClient : MonoBehaviour
{
    public AudioSource audio;

    private void Start()
    {
        AudioManager.instance.AddAudioClient(this);
    }

    private void OnEnable()
    {
        if (AudioManager.instance != null)
            AudioManager.instance.AddAudioClient(this);
    }

    private void OnDisable()
    {
        AudioManager.instance.audioClients.Remove(this);
    }

    public void TurnAudio(bool on)
    {
        audio.volume = on ? 1 : 0;
    }
}
