using UnityEngine;
using UnityEngine.SceneManagement;

public class PindahScene : MonoBehaviour
{
    public string sceneTujuan = "MainMenu"; // Nama scene tujuan
    public float delayPindah = 3f; // Waktu delay sebelum pindah

    void Start()
    {
        // The method is called by its string name. The delay counts scaled time and stops while
        // paused.
        Invoke("GantiScene", delayPindah);
    }

    void GantiScene()
    {
        SceneManager.LoadScene(sceneTujuan);
    }
}
