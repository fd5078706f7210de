/*
 * Runs a click-through dialogue. NyalakanDialog picks one of two speaker/dialogue/sprite sets at
 * random, and each left click after the typing finishes shows the next line. When the set runs
 * out, it hides the canvas, spawns a card through Card_Spawner, shows Tutorial and starts
 * DialogueNPCIdle's idle lines. The speaker array sets the step count, so the dialogue array must
 * be at least as long.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DialogNPCTutorial : MonoBehaviour
{
    [SerializeField] private GameObject dialogueCanvas;
    [SerializeField] private TMP_Text speakerText;
    [SerializeField] private TMP_Text dialogueText;
    [SerializeField] private GameObject Tutorial;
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
    private int step = 0;
    private bool isTyping = false;
    private Coroutine typingCoroutine;

    private Card_Spawner cardSpawner;
    private DialogueNPCIdle dialogueNpcIdle;

    private void Awake()
    {
        dialogueActivated = false;
        step = 0;
        cardSpawner = FindObjectOfType<Card_Spawner>();
        dialogueNpcIdle = FindObjectOfType<DialogueNPCIdle>();
    }

    public void NyalakanDialog()
    {
        // Calls made while a dialogue is running are ignored, so a repeated trigger cannot restart
        // it midway.
        if (!dialogueActivated)
        {
            dialogueActivated = true;
            step = 0;

            // Random.Range with int bounds excludes the max, so setIndex is 0 or 1 with equal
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
        // Clicks during typing are ignored, so a line is always fully shown before the next one
        // starts.
        if (Input.GetMouseButtonDown(0) && dialogueActivated && !isTyping)
        {
            TampilkanDialog();
        }
    }

    private void TampilkanDialog()
    {
        if (step < currentSpeaker.Length)
        {
            dialogueCanvas.SetActive(true);
            speakerText.text = currentSpeaker[step];

            if (characterSpriteRenderer != null && currentSpeakerSprites != null && step < currentSpeakerSprites.Length)
            {
                characterSpriteRenderer.sprite = currentSpeakerSprites[step];
            }

            // Stops any previous typing coroutine so two coroutines never write into dialogueText
            // at once.
            if (typingCoroutine != null)
                StopCoroutine(typingCoroutine);

            typingCoroutine = StartCoroutine(TypeText(currentDialogue[step]));
            // step advances after the line starts, so it always points at the next line to show.
            step++;
        }
        else
        {
            dialogueCanvas.SetActive(false);
            dialogueActivated = false;
            step = 0;

            if (cardSpawner != null)
            {
                cardSpawner.SpawnCard();
                // Tutorial is shown only when a Card_Spawner exists in the scene.
                Tutorial.gameObject.SetActive(true);
            }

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

        // Appends one character every 0.01 seconds, and isTyping stays true until the whole
        // sentence is out.
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return new WaitForSeconds(0.01f);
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
