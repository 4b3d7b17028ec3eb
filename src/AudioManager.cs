using UnityEngine;

/// <summary>
/// Plays the game's sounds by name; it sits on the object tagged audioManager.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource[] sounds;        //one source per sound, its clip named after the sound

    public void Play(string name)       //play the sound whose clip has this name
    {
        foreach (AudioSource s in sounds)
        {
            if (s.clip.name == name)
            {
                s.Play();
            }
        }
    }
}
