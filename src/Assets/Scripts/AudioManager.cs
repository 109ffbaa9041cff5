/*
 * Holds the sound-effect sources and the background music, and applies the saved sound and music
 * settings. Effects play only while sound is on. Registered AudioClient objects are muted or
 * unmuted together. Music is toggled by volume rather than stopped.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance { get; private set; }

    public AudioSource[] _au;
    public AudioSource _bgMusic;
   

    [HideInInspector]
    public List<AudioClient> audioClients = new List<AudioClient>();
    private void Awake()
    {
        instance = this;    
    }

    private void Start()
    {
        if (GameData.GetData().music)
            _bgMusic.Play();
    }

    public void Play(AudioListing audio)
    {

        if (GameData.GetData().sound)
        {
            // The enum value is used as an array index, so _au must be ordered to match
            // AudioListing.
            _au[(int)audio].Play();
        }
        
    }

    public void OnTurnAudio(bool on)
    {
        foreach (AudioClient au in audioClients)
            au.TurnAudio(on);
    }

    public void OnTurnMusic(bool on)
    {
        _bgMusic.volume = on ? 1 : 0;
        if (!_bgMusic.isPlaying)
        {
            _bgMusic.Play();
        }
    }

    public void AddAudioClient(AudioClient a)
    {
        if(!audioClients.Contains(a))
        {
            audioClients.Add(a);
        }
        
        a.TurnAudio(GameData.GetData().sound);
    }

    public void RemoveAudioClient(AudioClient a)
    {
        audioClients.Remove(a);
    }

}
