using System.Collections.Generic;
using UnityEngine;
using TMPro; // Gunakan TMPro untuk UI Text modern

/// <summary>
/// Keeps one correct quest in PlayerPrefs, so the same text comes back after a reload until the
/// visitor leaves.
/// </summary>
public class RandomQuestBenar : MonoBehaviour
{
    public TextMeshProUGUI deskripsiQuest;

    [TextArea]
    [SerializeField] private List<string> daftarQuestBenar; // Daftar quest yang mungkin keluar

    private const string QUEST_BENAR_KEY = "currentCorrectQuest";

    void Start()
    {
        if (deskripsiQuest == null)
        {
            // The fallback takes the first TextMeshProUGUI it finds, which may be any text in the
            // scene.
            deskripsiQuest = FindObjectOfType<TextMeshProUGUI>();
        }

        // Gunakan `PlayerPrefs` untuk menyimpan quest saat NPC masih ada
        if (PlayerPrefs.HasKey(QUEST_BENAR_KEY))
        {
            deskripsiQuest.text = PlayerPrefs.GetString(QUEST_BENAR_KEY);
        }
        else
        {
            PilihQuestBenarAcak();
        }
    }

    void PilihQuestBenarAcak()
    {
        // With an empty list nothing is saved or shown, so the next Start tries again.
        if (daftarQuestBenar.Count > 0 && deskripsiQuest != null)
        {
            // The integer Range excludes the upper bound, so index stays between 0 and Count-1.
            int index = Random.Range(0, daftarQuestBenar.Count);
            string questTerpilih = daftarQuestBenar[index];

            PlayerPrefs.SetString(QUEST_BENAR_KEY, questTerpilih);
            PlayerPrefs.Save(); // Simpan ke PlayerPrefs

            deskripsiQuest.text = questTerpilih;
        }
    }

    // **RESET QUEST BENAR SAAT NPC HILANG**
    public static void ResetQuestBenar()
    {
        PlayerPrefs.DeleteKey(QUEST_BENAR_KEY);
    }
}
