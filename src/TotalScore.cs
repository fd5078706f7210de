/*
 * Sums the per-day scores saved under DailyScore_Day1 through DailyScore_Day4, counting any
 * missing day as 0, and shows the result as total reputation.
 */
using UnityEngine;
using TMPro;

public class TotalScore : MonoBehaviour
{
    public TMP_Text hasilScoreText;

    void Start()
    {
        int total = 0;

        // Jumlahkan score dari Hari1 sampai Hari4
        for (int i = 1; i <= 4; i++)
        {
            total += PlayerPrefs.GetInt("DailyScore_Day" + i, 0);
        }

        if (hasilScoreText != null)
        {
            hasilScoreText.text = "Total Reputasi: " + total;
        }
    }
}
