/*
 * Ends the round when a collider tagged KenaJam enters this trigger. It disables the Jam
 * component, shows "Tutup" in red and reveals the score UI. It then destroys the current
 * KartuQuest object and the NPC spawner.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ColliderJam : MonoBehaviour
{
    public Jam _jam;
    public TextMeshProUGUI BukaTutup;
    public GameObject UiHasilScore;
    public GameObject SpawnerNpc;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("KenaJam"))
        {
            _jam.enabled = false;
            Debug.Log("kena");
            BukaTutup.text = "Tutup";
            BukaTutup.color = Color.red;
            UiHasilScore.SetActive(true);

            GameObject kartuStatsInstance = GameObject.FindWithTag("KartuQuest");
            if (kartuStatsInstance != null)
            {
                Destroy(kartuStatsInstance); // Hancurkan instance kartu
            }
            Destroy(SpawnerNpc);
        }
    }
}
