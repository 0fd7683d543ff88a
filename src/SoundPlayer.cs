/*
 * Plays background audio and named sound effects on one AudioSource, checking the music and sound
 * PlayerPrefs keys, and treats both as on when they are unset.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    public AudioClip jump;
    public AudioClip button;
    public AudioClip figure;
    public AudioClip star;
    public AudioClip death;
    public AudioClip win;

    private AudioSource aSource;

    void Start()
    {
        aSource = GetComponent<AudioSource>();
        // An unset music key defaults to 1, so music plays on first launch.
        if (PlayerPrefs.GetInt("music", 1) == 1)
        {
            aSource.Play();
        }
    }

    public void PlaySound(string name) 
    {
        // Re-reads the music setting, so a toggle starts or stops the background track.
        if (name == "music")
        {
            if (PlayerPrefs.GetInt("music", 1) == 1)
            {
                aSource.Play();
            }
            else
            {
                aSource.Stop();
            }
        }

        // Effects are skipped when sound is 0; a name that matches no clip, including music, plays
        // nothing more.
        if (PlayerPrefs.GetInt("sound", 1) == 0)
        {
            return;
        }

        if (name == "button")
        {
            aSource.PlayOneShot(button);
        }

        if (name == "jump")
        {
            aSource.PlayOneShot(jump);
        }

        if (name == "figure") 
        {
            aSource.PlayOneShot(figure);
        }

        if (name == "star") 
        {
            aSource.PlayOneShot(star);
        }

        if (name == "death") 
        {
            aSource.PlayOneShot(death);
        }

        if (name == "win") 
        {
            aSource.PlayOneShot(win);
        }
    }
}
