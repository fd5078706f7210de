/*
 * At scene start, shows the TotalScore saved in PlayerPrefs as total reputation, or 0 when none is
 * saved.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class totalscoredisplay : MonoBehaviour
{
    public TMP_Text hasilScoreText;

    void Start()
    {
        int score = PlayerPrefs.GetInt("TotalScore", 0);
        if (hasilScoreText != null)
        {
            hasilScoreText.text = "Total Reputasi: " + score;
        }
    }
}
