/*
 * Plays an intro dialogue, waits for a yes/no choice, then plays the chosen branch. StartDialogue
 * loads the intro lines, and each click after typing finishes advances one line. When the intro
 * runs out, the yes and no buttons appear. ChooseOption then swaps in dialogueSet1 or dialogueSet2
 * with its speakers and restarts the index. When the branch ends, the canvas hides, and a card
 * spawn and the DialogueNPCIdle start each happen at most once per component.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DialogueChoice : MonoBehaviour
{
    [SerializeField] private GameObject dialogueCanvas;
    [SerializeField] private TMP_Text dialogueText;
    [SerializeField] private TMP_Text speakerText;
    [SerializeField] private GameObject yesButton;
    [SerializeField] private GameObject noButton;
    [SerializeField] private string[] speakerIntroSet1;
    [SerializeField, TextArea] private string[] introDialogue;
    [SerializeField] private string[] speakerSet1;
    [SerializeField, TextArea] private string[] dialogueSet1;
    [SerializeField] private string[] speakerSet2;
    [SerializeField, TextArea] private string[] dialogueSet2;

    [SerializeField] private SpriteRenderer characterSprite;
    [SerializeField] private Sprite[] introSprites;
    [SerializeField] private Sprite[] spritesSet1;
    [SerializeField] private Sprite[] spritesSet2;

    [SerializeField] private AudioSource audioSource;
    [SerializeField] private AudioClip typingSound;
    /// <summary>
    /// Holds the lines being shown. currentSpeakers is indexed in step with this list, so each
    /// speaker array must be at least as long as its dialogue array.
    /// </summary>
    private List<string> chosenDialogueSet = new List<string>();
    private string[] currentSpeakers;

    private bool hasChosen = false;
    private bool dialogueActivated = false;
    private bool isTyping = false;
    private Coroutine typingCoroutine;
    /// <summary>
    /// Index of the next line to show in chosenDialogueSet.
    /// </summary>
    private int currentIndex = 0;
    private bool waitingForChoice = false;
    /// <summary>
    /// Set only when typing finishes and cleared when a new line starts, so Update never advances
    /// mid-sentence.
    /// </summary>
    private bool canContinue = false;

    private bool cardSpawned = false;
    private bool idleActivated = false;

    private Card_Spawner cardSpawner;
    private DialogueNPCIdle dialogueNpcIdle;

    private void Awake()
    {
        cardSpawner = FindObjectOfType<Card_Spawner>();
        dialogueNpcIdle = FindObjectOfType<DialogueNPCIdle>();
    }

    void Start()
    {
        yesButton.SetActive(false);
        noButton.SetActive(false);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && canContinue)
        {
            TampilkanDialog();
        }
    }

    public void StartDialogue()
    {
        dialogueActivated = true;
        chosenDialogueSet = new List<string>(introDialogue);
        currentSpeakers = speakerIntroSet1;
        currentIndex = 0;
        TampilkanDialog();
    }

    private void TampilkanDialog()
    {
        // Does nothing before StartDialogue runs or when the active set is empty.
        if (!dialogueActivated || chosenDialogueSet == null || chosenDialogueSet.Count == 0) return;

        if (currentIndex < chosenDialogueSet.Count)
        {
            string currentSentence = chosenDialogueSet[currentIndex];
            string currentSpeakerName = currentSpeakers[currentIndex];
            speakerText.text = currentSpeakerName;

            // The sprite is picked with the index before it is incremented, so line n shows sprite
            // n.
            UpdateCharacterSprite(currentIndex);

            currentIndex++;
            dialogueCanvas.SetActive(true);
            canContinue = false;

            if (typingCoroutine != null)
                StopCoroutine(typingCoroutine);

            typingCoroutine = StartCoroutine(TypeText(currentSentence));
        }
        else
        {
            // After the intro, hasChosen is still false, so running out of lines shows the choice
            // buttons instead of closing the dialogue.
            if (!hasChosen)
            {
                yesButton.SetActive(true);
                noButton.SetActive(true);
                waitingForChoice = true;
            }
            else
            {
                dialogueCanvas.SetActive(false);

                // Spawn kartu hanya sekali
                if (cardSpawner != null && !cardSpawned)
                {
                    cardSpawner.SpawnCard();
                    cardSpawned = true;
                }

                // canContinue stays true after the last line, so further clicks re-enter this
                // branch. idleActivated stops those clicks from restarting the idle dialogue.
                if (dialogueNpcIdle != null && !idleActivated)
                {
                    dialogueNpcIdle.InitializeDialogues();
                    dialogueNpcIdle.NyalakanDialog();
                    idleActivated = true;
                }
            }
        }
    }

    void UpdateCharacterSprite(int index)
    {
        if (!hasChosen && index < introSprites.Length)
        {
            characterSprite.sprite = introSprites[index];
        }
        else if (hasChosen)
        {
            // Identifies the chosen branch by comparing its first line with the first line of each
            // set. If both sets start with the same text, set 1's sprites are used.
            if (chosenDialogueSet.Count > 0 && chosenDialogueSet[0] == dialogueSet1[0] && index < spritesSet1.Length)
            {
                characterSprite.sprite = spritesSet1[index];
            }
            else if (chosenDialogueSet.Count > 0 && chosenDialogueSet[0] == dialogueSet2[0] && index < spritesSet2.Length)
            {
                characterSprite.sprite = spritesSet2[index];
            }
        }
    }

    IEnumerator TypeText(string sentence)
    {
        isTyping = true;
        dialogueText.text = "";

        // Types one character every 0.03 seconds and plays typingSound once for each character.
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;

            if (audioSource != null && typingSound != null)
            {
                audioSource.PlayOneShot(typingSound);
            }

            yield return new WaitForSeconds(0.03f);
        }

        isTyping = false;
        canContinue = true;
    }

    public void ChooseOption(bool isYes)
    {
        // Rejects a second choice and any choice made before the buttons appeared.
        if (hasChosen || !waitingForChoice) return;

        hasChosen = true;
        waitingForChoice = false;
        yesButton.SetActive(false);
        noButton.SetActive(false);

        if (isYes)
        {
            chosenDialogueSet = new List<string>(dialogueSet1);
            currentSpeakers = speakerSet1;
        }
        else
        {
            chosenDialogueSet = new List<string>(dialogueSet2);
            currentSpeakers = speakerSet2;
        }

        // Restarting at 0 and calling TampilkanDialog immediately shows the branch's first line
        // without waiting for a click.
        currentIndex = 0;
        TampilkanDialog();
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
