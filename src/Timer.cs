using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using System.Collections;

public class Timer : MonoBehaviour
{
    public TMP_Text timerText;
    public int currentHour = 16, currentMinute = 20;
    public float timeSpeed = 1f;
    public string nextSceneName; // Nama scene berikutnya
    public Transisi transisiScript; // Referensi ke script transisi

    void Start()
    {
        StartCoroutine(UpdateTime());
    }

    IEnumerator UpdateTime()
    {
        // Each timeSpeed seconds adds 10 in-game minutes. From 16:20 it reaches 17:00 in 4 steps,
        // which is 4 s by default.
        while (currentHour < 17) // Berjalan sampai pukul 17:00
        {
            yield return new WaitForSeconds(timeSpeed);
            currentMinute += 10;
            // Setting the minutes back to 0 only works because 10 divides 60.
            if (currentMinute >= 60)
            {
                currentMinute = 0;
                currentHour++;
            }
            // Shows whole hours only. The minutes always read 00.
            timerText.text = string.Format("{0:00}:00", currentHour);
        }

        // Jika sudah pukul 17:00, mulai transisi scene
        StartCoroutine(StartTransition());
    }

    IEnumerator StartTransition()
    {
        // Without a Transisi reference, nextSceneName loads at once.
        if (transisiScript != null)
        {
            transisiScript.MulaiTransisi();
            yield break; // Transisi memuat scene berikutnya setelah animasinya
        }
        
        SceneManager.LoadScene(nextSceneName); // Pindah ke scene berikutnya tanpa transisi
    }
}
