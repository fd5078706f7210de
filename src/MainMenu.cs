/*
 * The play button wipes all saved PlayerPrefs, starts day 1 with a zero daily score, and loads the
 * gameplay scene if it is in the build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public Button playButton;
    public string sceneName = "Gameplay";

    void Start()
    {
        playButton.onClick.AddListener(PlayGame);
    }

    void PlayGame()
    {
        Debug.Log("Play button clicked! Attempting to load scene: " + sceneName);
		
		// Reset Score ketika di main menu & Ketika PLAY dipencet
		PlayerPrefs.DeleteAll();
        // DeleteAll also clears the volume keys that VolumeSetting reads.
        PlayerPrefs.SetInt("CurrentDay", 1);
        PlayerPrefs.SetInt("DailyScore", 0);
        PlayerPrefs.Save();

        // Checks the name against the build, so a wrong sceneName logs an error instead of
        // loading.
        if (Application.CanStreamedLevelBeLoaded(sceneName))
        {
            SceneManager.LoadScene(sceneName);
            Debug.Log("Successfully loaded scene: " + sceneName);
        }
        else
        {
            Debug.LogError("Scene not found: " + sceneName + ". Please check Build Settings!");
        }
    }
}
