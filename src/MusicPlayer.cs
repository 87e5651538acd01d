using UnityEngine;
using framework.Utils;

/// <summary>
/// Plays the menu music through the AudioSource on its object.
/// </summary>
public class MusicPlayer : Singleton<MusicPlayer>
{
    public void PlayMusic()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (!source.isPlaying)
        {
            source.Play();
        }
    }

    public void StopMusic()
    {
        GetComponent<AudioSource>().Stop();
    }
}
