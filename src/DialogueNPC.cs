/*
 * Runs an NPC dialogue chosen at random from two speaker/dialogue/sprite sets. It advances one
 * line per left click once typing has finished. Typing plays dialogTypingSoundClip on every other
 * character, waiting typingSpeed seconds per character. When the lines run out, it hides the
 * canvas, resets its state, spawns a card through Card_Spawner and starts DialogueNPCIdle's
 * shuffled idle lines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DialogueNPC : MonoBehaviour
{
    [SerializeField] private GameObject dialogueCanvas;
    [SerializeField] private TMP_Text speakerText;
    [SerializeField] private TMP_Text dialogueText;
    [SerializeField] private SpriteRenderer characterSpriteRenderer;

    [SerializeField] private string[] speakerSet1;
    [SerializeField, TextArea] private string[] dialogueSet1;
    [SerializeField] private Sprite[] speakerSpriteSet1;

    [SerializeField] private string[] speakerSet2;
    [SerializeField, TextArea] private string[] dialogueSet2;
    [SerializeField] private Sprite[] speakerSpriteSet2;

    private string[] currentSpeaker;
    private string[] currentDialogue;
    private Sprite[] currentSpeakerSprites;

    private bool dialogueActivated;
    private int step;
    private bool isTyping;
    private Coroutine typingCoroutine;
    private Card_Spawner cardSpawner;
    private DialogueNPCIdle dialogueNpcIdle;

    [SerializeField] private AudioSource audioSource; // Main audio source
    [SerializeField] private AudioClip dialogTypingSoundClip; // Sound effect for typing dialog
    /// <summary>
    /// Seconds waited after each character; 0.02 gives 50 characters per second.
    /// </summary>
    [SerializeField] private float typingSpeed = 0.02f; // Adjust the typing speed (lower value = faster typing)

    private void Awake()
    {
        dialogueActivated = false;
        step = 0;
        cardSpawner = FindObjectOfType<Card_Spawner>();
        dialogueNpcIdle = FindObjectOfType<DialogueNPCIdle>();
    }

    public void NyalakanDialog()
    {
        // A call while the dialogue is running does nothing, because the flag clears only after
        // the last line has been passed.
        if (!dialogueActivated)
        {
            dialogueActivated = true;
            step = 0;

            // Integer Random.Range excludes the upper bound, so each set is picked with equal
            // chance.
            int setIndex = Random.Range(0, 2);
            if (setIndex == 0)
            {
                currentSpeaker = speakerSet1;
                currentDialogue = dialogueSet1;
                currentSpeakerSprites = speakerSpriteSet1;
            }
            else
            {
                currentSpeaker = speakerSet2;
                currentDialogue = dialogueSet2;
                currentSpeakerSprites = speakerSpriteSet2;
            }

            TampilkanDialog();
        }
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0) && dialogueActivated && !isTyping)
        {
            TampilkanDialog();
        }
    }

    private void TampilkanDialog()
    {
        // The step count comes from currentSpeaker, so currentDialogue needs at least as many
        // entries. Sprites are optional and are skipped beyond their array's length.
        if (step < currentSpeaker.Length)
        {
            dialogueCanvas.SetActive(true);
            speakerText.text = currentSpeaker[step];

            if (characterSpriteRenderer != null && currentSpeakerSprites != null && step < currentSpeakerSprites.Length)
            {
                characterSpriteRenderer.sprite = currentSpeakerSprites[step];
            }

            // Stopping the old coroutine keeps two typing loops from appending to the same text.
            if (typingCoroutine != null)
                StopCoroutine(typingCoroutine);

            typingCoroutine = StartCoroutine(TypeText(currentDialogue[step]));
            step++;
        }
        else
        {
            dialogueCanvas.SetActive(false);
            dialogueActivated = false;
            // Resetting step and dialogueActivated lets a later NyalakanDialog call start a fresh
            // conversation.
            step = 0;

            if (cardSpawner != null)
            {
                cardSpawner.SpawnCard();
            }

            // InitializeDialogues must run before NyalakanDialog, because the idle component shows
            // entries from the list it builds.
            if (dialogueNpcIdle != null)
            {
                dialogueNpcIdle.InitializeDialogues();
                dialogueNpcIdle.NyalakanDialog();
                Debug.Log("dialog idle nyala");
            }
        }
    }

    IEnumerator TypeText(string sentence)
    {
        isTyping = true;
        dialogueText.text = "";

        int letterCount = 0;
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;

            // letterCount is 0 for the first character, so a five-character line plays the sound
            // on the 1st, 3rd and 5th characters.
            if (audioSource != null && dialogTypingSoundClip != null && letterCount % 2 == 0) // Play sound every 2 letters
            {
                audioSource.PlayOneShot(dialogTypingSoundClip);
            }

            letterCount++;
            yield return new WaitForSeconds(typingSpeed);
        }

        isTyping = false;
    }

    public void MatikanGuideBook()
    {
        GameObject book = GameObject.FindWithTag("Book");
        if (book != null)
        {
            book.gameObject.SetActive(false);
        }
    }
}
