using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class sceneopening : MonoBehaviour
{
    /// <summary>
    /// Delay before the scene switch, in seconds.
    /// </summary>
    public float transitionDelay = 3.0f; // Waktu delay dalam detik
    /// <summary>
    /// Must match a scene name included in the build settings, or the load fails.
    /// </summary>
    public string nextSceneName = "NextScene"; // Nama scene berikutnya (default value)
    private void Start()
    {
        // Memulai coroutine untuk memuat scene berikutnya
        StartCoroutine(LoadNextScene());
    }

    IEnumerator LoadNextScene()
    {
        // Tunggu selama waktu yang telah ditentukan
        yield return new WaitForSeconds(transitionDelay);

        // Memuat scene berikutnya
        SceneManager.LoadScene(nextSceneName);
    }
}
