/*
 * Keeps reputation in PlayerPrefs so it survives scene loads. Start reloads the daily score, day
 * and total. UpdateScore adds points, clamps at zero and saves at once. NextDay banks the daily
 * score under a per-day key, adds it to the total, advances the day and then loads an ending scene
 * through CheckEnding.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class ScoreManager : MonoBehaviour
{
    public TMP_Text scoreText;
    private int totalScore;
    private int dailyScore;
    /// <summary>
    /// CheckEnding compares the total with this value: 1000 or more loads GoodEnding, anything less
    /// loads BadEnding.
    /// </summary>
    private int scoreThreshold = 1000; // Ambang batas score
    private int currentDay;

    void Start()
    {
        dailyScore = PlayerPrefs.GetInt("DailyScore", 0);
        currentDay = PlayerPrefs.GetInt("CurrentDay", 1);
        totalScore = PlayerPrefs.GetInt("TotalScore", 0);
        UpdateScoreUI();
    }

    public void UpdateScore(int point)
    {
        dailyScore += point;

        // Pastikan skor tidak negatif
        if (dailyScore < 0)
        {
            dailyScore = 0;
        }

        PlayerPrefs.SetInt("DailyScore", dailyScore);
        PlayerPrefs.Save();
        UpdateScoreUI();
    }

    public void NextDay()
    {
        // Simpan skor harian ke dalam PlayerPrefs
        PlayerPrefs.SetInt("DailyScore_Day" + currentDay, dailyScore);

        // Tambahkan skor harian ke total skor
        totalScore += dailyScore;
        PlayerPrefs.SetInt("TotalScore", totalScore);

        // Lanjut ke hari berikutnya
        currentDay++;
        PlayerPrefs.SetInt("CurrentDay", currentDay);
        dailyScore = 0;
        PlayerPrefs.SetInt("DailyScore", 0); // Reset skor harian
        PlayerPrefs.Save();
        UpdateScoreUI();

        // Panggil fungsi CheckEnding untuk memvalidasi endingnya
        CheckEnding();
    }

    public void CheckEnding()
    {
        // Rereads the total from PlayerPrefs instead of using the field.
        totalScore = PlayerPrefs.GetInt("TotalScore", 0);

        if (totalScore >= scoreThreshold)
        {
            SceneManager.LoadScene("GoodEnding");
        }
        else
        {
            SceneManager.LoadScene("BadEnding");
        }
    }

    private void UpdateScoreUI()
    {
        if (scoreText != null)
        {
            scoreText.text = "Reputasi: " + dailyScore;
        }
    }
}
