/*
 * Plays approve or decline one-shot clips through an AudioSource that Start finds on this object,
 * adding one if none exists. Each play call does nothing when its clip is unassigned.
 */
using UnityEngine;

public class AudioStample : MonoBehaviour
{
    public AudioClip suaraApprove;
    public AudioClip suaraDecline;
    private AudioSource audioSource;

    void Start()
    {
        // Pastikan objek ini memiliki komponen AudioSource
        audioSource = GetComponent<AudioSource>();

        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
    }

    public void PlayApproveSound()
    {
        if (suaraApprove != null)
        {
            audioSource.PlayOneShot(suaraApprove);
        }
    }

    public void PlayDeclineSound()
    {
        if (suaraDecline != null)
        {
            audioSource.PlayOneShot(suaraDecline);
        }
    }
}
