using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using System.Collections;

public class Transisi : MonoBehaviour
{
    public GameObject transisiObj; // Objek UI untuk efek transisi
    private string nextSceneName; // Nama scene berikutnya
    /// <summary>
    /// Set per day scene in the Inspector.
    /// </summary>
    public int nextDay = 2; 

    void Start()
    {
        transisiObj.SetActive(false);
    }

    public void MulaiTransisi()
    {
        transisiObj.SetActive(true); // Aktifkan efek transisi
        TentukanSceneBerikutnya();
        StartCoroutine(TransisiScene());
    }

    void TentukanSceneBerikutnya()
    {
        // Simpan reputasi hari yang selesai, lalu hari berikutnya mulai dari 0
        PlayerPrefs.SetInt("DailyScore_Day" + (nextDay - 1), PlayerPrefs.GetInt("DailyScore", 0));
        PlayerPrefs.SetInt("DailyScore", 0);
        // Stored before loading, because EndinngScene sums days 1 through CurrentDay.
        PlayerPrefs.SetInt("CurrentDay", nextDay); // Simpan hari terakhir yang dimainkan
        
        // Values 2 to 5 load "Hari2" to "Hari5". 6 or more goes to "EndingScene".
        if (nextDay > 5)  // Jika lebih dari 5, berarti sudah selesai
        {
            nextSceneName = "EndingScene";
        }
        else
        {
            nextSceneName = "Hari" + nextDay;
        }
    }

    IEnumerator TransisiScene()
    {
        yield return new WaitForSeconds(1.5f); // Tunggu animasi transisi
        SceneManager.LoadScene(nextSceneName); // Pindah ke scene berikutnya
    }
}
