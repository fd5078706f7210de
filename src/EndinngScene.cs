using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the summed reputation over all days, then loads the good or bad ending scene after a
/// delay.
/// </summary>
public class EndinngScene : MonoBehaviour
{
    public TMP_Text hasilAkhirText;
    public float delayBeforeSceneChange = 3f; // Waktu tunggu sebelum ganti scene
    private int totalScore;

    void Start()
    {
        HitungTotalScore();
        TampilkanHasil();
    }

    private void HitungTotalScore()
    {
        totalScore = 0;
        int totalDays = PlayerPrefs.GetInt("CurrentDay", 1);

        // Sums DailyScore_Day1 through DailyScore_Day{CurrentDay}, and a missing day counts as 0.
        // With CurrentDay 3 and days of 300, 200 and 0, the total is 500.
        for (int i = 1; i <= totalDays; i++)
        {
            totalScore += PlayerPrefs.GetInt($"DailyScore_Day{i}", 0);
        }
        Debug.Log($"Total Reputasi dihitung: {totalScore}");
    }

    private void TampilkanHasil()
    {
        if (hasilAkhirText != null)
        {
            hasilAkhirText.text = "TOTAL REPUTASI: " + totalScore.ToString();
        }

        // Perpindahan otomatis ke scene lain setelah delay
        Invoke("PindahKeEnding", delayBeforeSceneChange);
    }

   /// <summary>
   /// LoadScene takes effect only after this frame, so the reset below still runs.
   /// </summary>
   private void PindahKeEnding()
{
    // The 500 limit is inclusive: exactly 500 gives the good ending.
    if (totalScore >= 500) // Good Ending jika reputasi mencapai 500
    {
        SceneManager.LoadScene("GoodEnding");
    }
    else // Bad Ending jika reputasi di bawah 500
    {
        SceneManager.LoadScene("BadEnding");
    }
	
	// Reset Score
	PlayerPrefs.DeleteAll();
    PlayerPrefs.Save();
}

}
