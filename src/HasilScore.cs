/*
 * At scene start, shows the running DailyScore from PlayerPrefs as reputation, or 0 when none is
 * saved.
 */
using UnityEngine;
using TMPro; // Tambahkan ini untuk menggunakan TextMeshPro

public class HasilScore : MonoBehaviour
{
    public TMP_Text hasilScoreText;

    void Start()
    {
        int score = PlayerPrefs.GetInt("DailyScore", 0);
        if (hasilScoreText != null)
        {
            hasilScoreText.text = "Reputasi : " + score;
        }
    }
}
