/*
 * Keeps one audio object alive across scene loads. The first instance becomes the static instance
 * and survives loads, and any later copy destroys itself. Start loops the assigned BGM clip, and
 * PlaySFX overlays one-shot clips on the SFX source. PauseAudio and ResumeAudio toggle both the
 * BGM source and the global listener pause.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    [Header("Audio Sources")]
    public AudioSource bgmSource;    // Sumber audio untuk BGM
    public AudioSource sfxSource;    // Sumber audio untuk SFX

    [Header("Background Music")]
    public AudioClip bgmClip;        // Background Music

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Removes any later copy so that instance keeps pointing at the first one.
            Destroy(gameObject);
        }
    }

    void Start()
    {
        // Play background music
        if (bgmSource != null && bgmClip != null)
        {
            bgmSource.clip = bgmClip;
            bgmSource.loop = true;
            bgmSource.Play();
        }
    }

    public void PlaySFX(AudioClip clip)
    {
        if (sfxSource != null && clip != null)
        {
            sfxSource.PlayOneShot(clip);
        }
    }

    public void PauseAudio()
    {
        if (bgmSource != null)
        {
            bgmSource.Pause();
        }
        AudioListener.pause = true; // Ensures all sounds are paused
    }

    public void ResumeAudio()
    {
        if (bgmSource != null)
        {
            bgmSource.UnPause();
        }
        AudioListener.pause = false; // Ensures all sounds are resumed
    }
}
