using System.Collections.Generic;
using UnityEngine;
using TMPro; // Tambahkan ini untuk menggunakan TextMeshPro

/// <summary>
/// Its key differs from the correct quest's, so both stored quests can exist at the same time.
/// </summary>
public class RandomQuestSalah : MonoBehaviour
{
    public TextMeshProUGUI deskripsiQuest;

    [TextArea]
    [SerializeField] private List<string> daftarQuest; // Daftar quest yang mungkin keluar

    private const string QUEST_KEY = "currentQuest";

    void Start()
    {
        if (deskripsiQuest == null)
        {
            // The fallback takes the first TextMeshProUGUI it finds, which may be any text in the
            // scene.
            deskripsiQuest = FindObjectOfType<TextMeshProUGUI>();
        }

        // Gunakan `PlayerPrefs` untuk menyimpan quest saat NPC masih ada
        if (PlayerPrefs.HasKey(QUEST_KEY))
        {
            deskripsiQuest.text = PlayerPrefs.GetString(QUEST_KEY);
        }
        else
        {
            PilihQuestAcak();
        }
    }

    void PilihQuestAcak()
    {
        // An empty list stores no key, so the next Start picks again.
        if (daftarQuest.Count > 0 && deskripsiQuest != null)
        {
            // The upper bound is exclusive, so index never reaches Count.
            int index = Random.Range(0, daftarQuest.Count);
            string questTerpilih = daftarQuest[index];

            PlayerPrefs.SetString(QUEST_KEY, questTerpilih);
            PlayerPrefs.Save(); // Simpan ke PlayerPrefs

            deskripsiQuest.text = questTerpilih;
        }
    }

    // **RESET QUEST SAAT NPC HILANG**
    public static void ResetQuest()
    {
        PlayerPrefs.DeleteKey(QUEST_KEY);
    }
}
