/*
 * Toggles a pause panel with Escape or its buttons. Pausing freezes scaled time and all audio, and
 * resuming undoes both. Quitting restores both before loading the main menu scene. isPaused lets
 * Escape alternate between the two states.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    public GameObject PausePanel;
    public Button resumeButton;
    public Button quitButton;

    private bool isPaused = false;

    void Start()
    {
        // Without the panel, Start returns early, so no button listeners are added.
        if (PausePanel == null)
        {
            Debug.LogError("PausePanel belum diatur di Inspector.");
            return;
        }

        PausePanel.SetActive(false);

        if (resumeButton != null)
            resumeButton.onClick.AddListener(Continue);
        else
            Debug.LogError("Resume Button belum diatur di Inspector.");

        if (quitButton != null)
            quitButton.onClick.AddListener(Quit);
        else
            Debug.LogError("Quit Button belum diatur di Inspector.");
    }

    /// <summary>
    /// Update still runs while timeScale is 0, so Escape can resume.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isPaused)
                Continue();
            else
                PauseMenu();
        }
    }

    public void PauseMenu()
    {
        if (!isPaused)
        {
            PausePanel.SetActive(true);
            Time.timeScale = 0f;
            AudioListener.pause = true;
            isPaused = true;
        }
    }

    /// <summary>
    /// Runs unconditionally, so calling it while not paused just reasserts normal time and audio.
    /// </summary>
    public void Continue()
    {
        PausePanel.SetActive(false);
        Time.timeScale = 1f;
        AudioListener.pause = false;
        isPaused = false;
    }

    public void Quit()
    {
        Time.timeScale = 1f; // Pastikan waktu kembali berjalan sebelum pindah scene
        AudioListener.pause = false;
        SceneManager.LoadScene("Main Menu");
    }
}
