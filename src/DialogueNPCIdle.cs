/*
 * Cycles through idle lines on its own. InitializeDialogues merges both sets into one shuffled
 * list. NyalakanDialog then shows entries one by one, each typed at 0.03 seconds per character and
 * followed by a 7 second pause. When the list is used up, it is rebuilt and reshuffled, so the
 * loop keeps running.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DialogueNPCIdle : MonoBehaviour
{
    [SerializeField] private GameObject dialogueCanvas;
    [SerializeField] private TMP_Text dialogueText;
    [SerializeField, TextArea] private string[] dialogueSet1;
    [SerializeField, TextArea] private string[] dialogueSet2;

    private bool dialogueActivated;
    private bool isTyping;
    private Coroutine typingCoroutine;
    private int currentIndex;
    private List<string> shuffledDialogues = new List<string>();

    // Dipanggil setelah dialog NPC selesai
    public void InitializeDialogues()
    {
        shuffledDialogues.Clear();
        shuffledDialogues.AddRange(dialogueSet1);
        shuffledDialogues.AddRange(dialogueSet2);
        ShuffleList(shuffledDialogues);
        currentIndex = 0;
    }

    private void ShuffleList(List<string> list)
    {
        // Fisher–Yates shuffle: walking down from the last element, each slot swaps with a random
        // slot at or below it. Because Random.Range(0, i + 1) includes i, an element may stay in
        // place.
        for (int i = list.Count - 1; i > 0; i--)
        {
            int randomIndex = Random.Range(0, i + 1);
            string temp = list[i];
            list[i] = list[randomIndex];
            list[randomIndex] = temp;
        }
    }

    // Dipanggil setelah dialog NPC selesai
    public void NyalakanDialog()
    {
        dialogueActivated = true;
        TampilkanDialog();
    }

    private void TampilkanDialog()
    {
        if (!dialogueActivated)
            return;

        // Reshuffling once the index passes the end keeps shuffledDialogues[currentIndex] in
        // range, provided the two sets are not both empty.
        if (currentIndex >= shuffledDialogues.Count)
        {
            InitializeDialogues(); // Reset dan acak ulang untuk dialog berikutnya
        }

        string currentSentence = shuffledDialogues[currentIndex];
        currentIndex++;

        dialogueCanvas.SetActive(true);

        if (typingCoroutine != null)
            StopCoroutine(typingCoroutine);

        typingCoroutine = StartCoroutine(TypeText(currentSentence));
    }

    IEnumerator TypeText(string sentence)
    {
        isTyping = true;
        dialogueText.text = "";

        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return new WaitForSeconds(0.03f);
        }

        isTyping = false;

        // Tunggu 7 detik sebelum teks berikutnya muncul
        yield return new WaitForSeconds(7f);
        TampilkanDialog(); // Lanjut ke teks berikutnya setelah jeda
    }
}
