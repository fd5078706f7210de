using System.Collections;
using UnityEngine;
using TMPro;

public class NampilinTeks : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro; // Referensi ke komponen TextMeshProUGUI
    public string fullText;            // Teks lengkap yang akan ditampilkan
    public float typeSpeed = 0.05f;    // Kecepatan mengetik per huruf

    void Start()
    {
        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {
        textMeshPro.text = ""; // Kosongkan teks awal
        // Shows one character every typeSpeed seconds: 40 characters at 0.05 take about 2 s.
        // Typing stops while timeScale is 0.
        foreach (char letter in fullText)
        {
            textMeshPro.text += letter; // Tambahkan huruf satu per satu
            yield return new WaitForSeconds(typeSpeed); // Tunggu sebelum menambahkan huruf berikutnya
        }
    }
}
