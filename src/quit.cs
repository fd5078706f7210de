/*
 * Hooks the quit button to Application.Quit, which does nothing inside the editor.
 */
using UnityEngine;
using UnityEngine.UI;

public class quit : MonoBehaviour
{
    public Button quitButton;
    void Start()
    {
        quitButton.onClick.AddListener(QuitGame);
    }

    void QuitGame()
    {
        Debug.Log("Quit game!");
        Application.Quit();
    }
}
