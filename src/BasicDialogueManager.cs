/*
 * Runs a click-driven conversation with optional two-way choices. StartDialogue fills name and
 * sentence queues and takes the first key position; each DisplayNextSentence call types one line,
 * or, once the count of shown lines reaches the key, calls IdentifyKeyIndex, which by default
 * shows two choice buttons. Choose1 and Choose2 point the chosen-branch queues at one answer's
 * replies, Next plays them through DisplaySpecialDialogue, and EndBranch drops the replaced main
 * line, loads the next answer pair and resumes. The button handlers read the PlayerPrefs value
 * PointIndex to reach the manager found by tag, so one set of buttons drives many derived
 * managers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BasicDialogueManager : MonoBehaviour
{
    // name of a person who speaks 
    public Text nameText;

    // text that a person speaks 
    public Text dialogueText;


    //queue to store names and dialogue
    private Queue<string> dialogueQueue;
    /// <summary>
    /// Kept in step with dialogueQueue: each displayed main line dequeues one entry from both, and
    /// EndBranch discards one from both.
    /// </summary>
    private Queue<string> nameQueue;

    //queue to store branch type dialogues and names
    private Queue<string> branchNameQueue1;
    private Queue<string> branchNameQueue2;
    /// <summary>
    /// Filled by ReplaceChoice from one answer's Dialogue; Branch takes the first sentence of each
    /// as the button label while the name queues keep their first entry, so replies pair name k
    /// with sentence k+1.
    /// </summary>
    private Queue<string> branchDialogue1;
    private Queue<string> branchDialogue2;

    /// <summary>
    /// Set by Choose1 or Choose2 to the same queue objects as branch 1 or 2, not copies, so showing
    /// replies through them also empties those branch queues.
    /// </summary>
    private Queue<string> chosenBranchNames;
    private Queue<string> chosenBranchDialogue;

    // queue to get index and set index for the dialoge 
    private Queue<int> indexQueue;

    //queues to hold branch dialogues and names
    private Queue<Dialogue> DialogueQueue1;
    /// <summary>
    /// Hold the trigger's answer Dialogues by reference; ReplaceChoice takes one from each per
    /// choice point, so the caller's queues shrink as the dialogue runs.
    /// </summary>
    private Queue<Dialogue> DialogueQueue2;

    // current index
    protected int currentIndex = 0;

    //current char name and current dialogue
    private string currentChar;
    /// <summary>
    /// Kept so a click during typing can show the whole line at once.
    /// </summary>
    private string currentSentence;

    // variables to check whether it is an index or a branch
    private bool isBranching;
    /// <summary>
    /// True while TypeSentence runs; a click then finishes the line instead of advancing, and the
    /// count and end checks are skipped.
    /// </summary>
    private bool isTyping;

    /// <summary>
    /// -1 means no key: currentIndex starts at 0 and only rises, so nothing matches until a value
    /// is taken from indexQueue.
    /// </summary>
    private int keyIndex = -1;

    // object holds choice buttons
    public GameObject button1;
    public GameObject button2;

    // object holds 'next' buttton
    public GameObject nextButton;

    // object holds 'dialogue box'
    public GameObject DialogueBox;

    /// <summary>
    /// Creates the queues that every display path dequeues from; the chosen-branch queues come from
    /// Choose1 or Choose2, and the answer-Dialogue queues from the three-argument StartDialogue.
    /// </summary>
    void Awake()
    {
        dialogueQueue = new Queue<string>();
        nameQueue = new Queue<string>();

        branchDialogue1 = new Queue<string>();
        branchDialogue2 = new Queue<string>();
        branchNameQueue1 = new Queue<string>();
        branchNameQueue2 = new Queue<string>();

        indexQueue = new Queue<int>();
    }

    public void StartDialogue(Dialogue dialogue)
    {
        // Clears isBack and raises Start from 0 to 1 only; a value already above 0 is kept, and
        // Next reads it to choose between managers at points 9, 15 and 28.
        PlayerPrefs.SetInt("isBack", 0);
        if (PlayerPrefs.GetInt("Start") == 0)
        {
            PlayerPrefs.SetInt("Start", 1);
        }
            
        // QueueUp clears first, so lines left from an earlier dialogue are dropped; currentIndex
        // is not reset here and keeps counting from where it stands.
        QueueUp(nameQueue, dialogue.names);
        QueueUp(dialogueQueue, dialogue.dialogue);

        indexQueue.Clear();
        foreach (int i in dialogue.index)
        {
            indexQueue.Enqueue(i);
        }

        // Keys are taken in order and compared to a rising count, so a key already below
        // currentIndex when taken never fires. With no index entries keyIndex keeps its earlier
        // value.
        if (indexQueue.Count > 0)
        {
            keyIndex = indexQueue.Dequeue();
        }

        nextButton.SetActive(true);

        DialogueBox.SetActive(true);

        // Shows the first line at once, so no separate Next click is needed to begin.
        DisplayNextSentence();
    }

    public void StartDialogue(Dialogue dialogue, Queue<Dialogue> branch1, Queue<Dialogue> branch2)
    {
        PlayerPrefs.SetInt("isBack", 0);
        if (PlayerPrefs.GetInt("Start") == 0)
        {
            PlayerPrefs.SetInt("Start", 1);
        }

        QueueUp(nameQueue, dialogue.names);
        QueueUp(dialogueQueue, dialogue.dialogue);

        indexQueue.Clear();
        foreach (int i in dialogue.index)
        {
            indexQueue.Enqueue(i);
        }

        DialogueQueue1 = branch1;
        DialogueQueue2 = branch2;
        // The first pair of choices is loaded before the first key is taken.
        ReplaceChoice();

        if (indexQueue.Count > 0)
        {
            keyIndex = indexQueue.Dequeue();
        }

        nextButton.SetActive(true);
        DialogueBox.SetActive(true);
        DisplayNextSentence();
    }

    /// <summary>
    /// Example with sentences s0 to s3 and index {2}: the first two calls show s0 and s1 and raise
    /// currentIndex to 2; the third matches the key and branches instead; EndBranch later drops s2
    /// and shows s3.
    /// </summary>
    public void DisplayNextSentence()
    {

        if (!isTyping)
        {
            // Checked before the key, so a key equal to the sentence count never fires: with three
            // sentences and key 3, the fourth call ends the dialogue.
            if (nameQueue.Count == 0 || dialogueQueue.Count == 0)
            {
                EndOfDialogue();
                return;
            }
        }




        // After the last key is used keyIndex keeps it, and since currentIndex then moves past it
        // the branch does not repeat.
        if (!isTyping && currentIndex == keyIndex)
        {
            if (indexQueue.Count > 0)
            {
                keyIndex = indexQueue.Dequeue();
            }
            IdentifyKeyIndex(currentIndex);
            return;
        }

        // Counts only lines actually dequeued; a click that merely finishes typing leaves it
        // unchanged.
        if (!isTyping)
        {
            currentIndex = currentIndex + 1;
        }
        DisplaySentence(nameQueue, dialogueQueue);
        // Also runs on a finish-typing click, with the same name as before.
        IdentifyChar(currentChar);
    }

    /// <summary>
    /// Plays the chosen answer's replies one per click; when either chosen queue is empty it hands
    /// back to the main line through EndBranch.
    /// </summary>
    private void DisplaySpecialDialogue()
    {
        if (!isTyping)
        {
            if (chosenBranchNames.Count == 0 || chosenBranchDialogue.Count == 0)
            {
                EndBranch();
                return;
            }
        }

        DisplaySentence(chosenBranchNames, chosenBranchDialogue);
        IdentifyChar(currentChar);
    }
    /// <summary>
    /// Two-phase: while typing it stops the coroutines and shows the full line; otherwise it
    /// dequeues a name and a sentence, which throws if either queue is empty, so callers check the
    /// counts first.
    /// </summary>
    private void DisplaySentence(Queue<string> names, Queue<string> dialogue)
    {
        if (isTyping)
        {
            StopAllCoroutines();
            dialogueText.text = currentSentence;
            isTyping = false;
            return;
        }

        currentChar = names.Dequeue();
        nameText.text = currentChar;
        currentSentence = dialogue.Dequeue();

        StartCoroutine(TypeSentence());
    }
    /// <summary>
    /// Adds one character per frame, so a 20-character line takes 20 frames; isTyping marks the
    /// window in which a click completes it.
    /// </summary>
    IEnumerator TypeSentence()
    {
        isTyping = true;
        dialogueText.text = string.Empty;
        foreach (char letter in currentSentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
        isTyping = false;
    }

    private void ReplaceChoice()
    {
        // Loads the next pair of answers while both branch queues still have a Dialogue. Otherwise
        // the earlier choice queues are left as they were.
        if (DialogueQueue1.Count > 0 && DialogueQueue2.Count > 0)
        {
            Dialogue d1 = DialogueQueue1.Dequeue();
            Dialogue d2 = DialogueQueue2.Dequeue();


            QueueUp(branchDialogue1, d1.dialogue);
            QueueUp(branchNameQueue1, d1.names);

            QueueUp(branchNameQueue2, d2.names);
            QueueUp(branchDialogue2, d2.dialogue);

        }


    }

    /// <summary>
    /// Replaces the queue's contents with the array in order; a null array throws in the foreach.
    /// </summary>
    private void QueueUp(Queue<string> queue, string[] strs)
    {
        queue.Clear();
        foreach (string para in strs)
        {
            queue.Enqueue(para);
        }
    }
    /// <summary>
    /// Hook for derived managers at a key position; the default shows the choice buttons.
    /// </summary>
    public virtual void IdentifyKeyIndex(int index)
    {
        Branch();
    }

    /// <summary>
    /// Empty hook, called with each displayed speaker name.
    /// </summary>
    public virtual void IdentifyChar(string name)
    {
    }

    /// <summary>
    /// Takes the first sentence of each answer as its button label, and an empty answer queue makes
    /// Dequeue throw. Hiding the Next button keeps the player on the choice until Choose1 or
    /// Choose2 runs.
    /// </summary>
    public void Branch()
    {
        button1.SetActive(true);
        button2.SetActive(true);
        nextButton.SetActive(false);

        choiceText1.text = branchDialogue1.Dequeue();
        choiceText2.text = branchDialogue2.Dequeue();

        isBranching = true;
    }

    // when a player select a choice
    public Text choiceText1;
    public Text choiceText2;
    /// <summary>
    /// Shares point's answer-1 queues rather than copying them; the buttons hidden are this
    /// manager's, while the reply is shown on point.
    /// </summary>
    private void Choose1(BasicDialogueManager point)
    {
        point.chosenBranchNames = point.branchNameQueue1;
        point.chosenBranchDialogue = point.branchDialogue1;

        button1.SetActive(false);
        button2.SetActive(false);
        nextButton.SetActive(true);

        point.DisplaySpecialDialogue();
    }
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so without PointIndex this manager answers
    /// itself. Values not listed do nothing and leave the buttons up.
    /// </summary>
    public void Choose1()
    {
        switch (PlayerPrefs.GetInt("PointIndex"))
        {
            case 0:
                Choose1(this);
                break;
            case 1:
                    PlayerPrefs.SetInt("Holy", 9);
                    Choose1(GameObject.FindGameObjectWithTag("Point1").GetComponent<Point1Manager>());
                break;
            case 3:
                PlayerPrefs.SetInt("Point3Choice", 1);
                PlayerPrefs.SetInt("Heal", 0);
                Choose1(GameObject.FindGameObjectWithTag("Point3").GetComponent<Point3Manager>());
                break;
            case 9:
                PlayerPrefs.SetInt("Point9Option", 1);
                Choose1(GameObject.FindGameObjectWithTag("Point9").GetComponent<Point9Manager>());
                break;
            case 10:
                // Random.Range with int bounds excludes 100, so rand is 0 to 99 and the first path
                // runs for 80 of the 100 values.
                int rand = Random.Range(0, 100);
                PlayerPrefs.SetInt("Point10Option", 1);
                button1.SetActive(false);
                button2.SetActive(false);
                nextButton.SetActive(true);
                Point10Manager point10 = GameObject.FindGameObjectWithTag("Point10").GetComponent<Point10Manager>();
                if (rand < 80)
                {
                    // StartManager maps EnemyIndex 4 to the Dragon battle and 0 to the tutorial
                    // one.
                    PlayerPrefs.SetInt("EnemyIndex",4);
                    // Both paths reset the count, clear isBranching and restart the point with a
                    // fresh Dialogue instead of showing a branch reply.
                    point10.currentIndex = 0;
                    point10.isBranching = false;
                    point10.StartDialogue(GameObject.FindGameObjectWithTag("Point10").GetComponent<Point10Trigger>().special1);
                }
                else
                {
                    PlayerPrefs.SetInt("EnemyIndex",0);
                    point10.currentIndex = 0;
                    point10.isBranching = false;
                    // Only this path clears keyIndex, so special2 starts with no key unless its
                    // own index list supplies one.
                    point10.keyIndex = -1;
                    point10.StartDialogue(GameObject.FindGameObjectWithTag("Point10").GetComponent<Point10Trigger>().special2);
                }
                break;
            case 11:
                PlayerPrefs.SetInt("Point11Option", 1);
                Choose1(GameObject.FindGameObjectWithTag("Point11").GetComponent<Point11Manager>());
                break;
            case 14:
                PlayerPrefs.SetInt("Point14Option", 1);
                Choose1(GameObject.FindGameObjectWithTag("Point14").GetComponent<Point14Manager>());
                break;
            case 17:
                PlayerPrefs.SetInt("EnemyIndex", 7);
                Choose1(GameObject.FindGameObjectWithTag("Point17").GetComponent<Point17Manager>());
                break;
            case 19:
                PlayerPrefs.SetInt("EnemyIndex", 7);
                Choose1(GameObject.FindGameObjectWithTag("Point19").GetComponent<Point19Manager>());
                break;
            case 20:
                PlayerPrefs.SetInt("Point20Option", 1);
                Choose1(GameObject.FindGameObjectWithTag("Point20").GetComponent<Point20Manager>());
                break;
        }
    }

    private void Choose2(BasicDialogueManager point)
    {
        point.chosenBranchNames = point.branchNameQueue2;
        point.chosenBranchDialogue = point.branchDialogue2;


        button1.SetActive(false);
        button2.SetActive(false);
        nextButton.SetActive(true);

        point.DisplaySpecialDialogue();
    }
    /// <summary>
    /// Mirrors Choose1 with answer 2; here point 10 takes the normal reply path.
    /// </summary>
    public void Choose2()
    {
        switch (PlayerPrefs.GetInt("PointIndex"))
        {
            case 0:
                Choose2(this);
                break;
            case 1:
                Choose2(GameObject.FindGameObjectWithTag("Point1").GetComponent<Point1Manager>());
                break;
            case 3:
                Choose2(GameObject.FindGameObjectWithTag("Point3").GetComponent<Point3Manager>());
                break;
            case 9:
                PlayerPrefs.SetInt("Point9Option", 2);
                Choose2(GameObject.FindGameObjectWithTag("Point9").GetComponent<Point9Manager>());
                break;
            case 10:
                PlayerPrefs.SetInt("Point10Option", 2);
                Choose2(GameObject.FindGameObjectWithTag("Point10").GetComponent<Point10Manager>());
                break;
            case 11:
                PlayerPrefs.SetInt("Point11Option", 2);
                Choose2(GameObject.FindGameObjectWithTag("Point11").GetComponent<Point11Manager>());
                break;
            case 14:
                PlayerPrefs.SetInt("Point14Option", 2);
                Choose2(GameObject.FindGameObjectWithTag("Point14").GetComponent<Point14Manager>());
                break;
            case 17:
                PlayerPrefs.SetInt("EnemyIndex", 9);
                Choose2(GameObject.FindGameObjectWithTag("Point17").GetComponent<Point17Manager>());
                break;
            case 19:
                PlayerPrefs.SetInt("EnemyIndex", 9);
                Choose2(GameObject.FindGameObjectWithTag("Point19").GetComponent<Point19Manager>());
                break;
            case 20:
                PlayerPrefs.SetInt("Point20Option", 2);
                Choose2(GameObject.FindGameObjectWithTag("Point20").GetComponent<Point20Manager>());
                break;
        }
    }

    /// <summary>
    /// Called by the Next button: finds the manager for the current PointIndex by tag and advances
    /// it. Points 9, 15 and 28 also read Start, so one point can route to an opening manager; at
    /// point 28 a Start other than 3 or 4 does nothing.
    /// </summary>
    public void Next()
    {
        switch (PlayerPrefs.GetInt("PointIndex"))
        {
            case -2:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Introduction").GetComponent<IntroductionManager>());
                break;
            case -1:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Tutorial").GetComponent<TutorialManager>());
                break;
            case 0:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Opening").GetComponent<OpeningManager>());
                break;
            case 1:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point1").GetComponent<Point1Manager>());
                break;
            case 2:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point2").GetComponent<Point2Manager>());
                break;
            case 3:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point3").GetComponent<Point3Manager>());
                break;
            case 4:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point4").GetComponent<Point4Manager>());
                break;
            case 5:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point5").GetComponent<Point5Manager>());
                break;
            case 6:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point6").GetComponent<Point6Manager>());
                break;
            case 7:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point7").GetComponent<Point7Manager>());
                break;
            case 8:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point8").GetComponent<Point8Manager>());
                break;
            case 9:
                if (PlayerPrefs.GetInt("Start") == 1)
                {
                    IdentifyPoint(GameObject.FindGameObjectWithTag("Point9").GetComponent<Point9Manager>());
                }
                else
                {
                    IdentifyPoint(GameObject.FindGameObjectWithTag("Map2Opening").GetComponent<Map2OpeningManager>());
                }
                break;
            case 10:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point10").GetComponent<Point10Manager>());
                break;
            case 11:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point11").GetComponent<Point11Manager>());
                break;
            case 12:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point12").GetComponent<Point12Manager>());
                break;
            case 13:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point13").GetComponent<Point13Manager>());
                break;
            case 14:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point14").GetComponent<Point14Manager>());
                break;
            case 15:
                if (PlayerPrefs.GetInt("Start") == 3)
                {
                    IdentifyPoint(GameObject.FindGameObjectWithTag("Map3Opening").GetComponent<Map3OpeningManager>());
                }
                else { IdentifyPoint(GameObject.FindGameObjectWithTag("Point15").GetComponent<Point15Manager>()); }
                break;
            case 16:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point16").GetComponent<Point16Manager>());
                break;
            case 17:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point17").GetComponent<Point17Manager>());
                break;
            case 18:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point18").GetComponent<Point18Manager>());
                break;
            case 19:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point19").GetComponent<Point19Manager>());
                break;
            case 20:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point20").GetComponent<Point20Manager>());
                break;
            case 21:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point21").GetComponent<Point21Manager>());
                break;
            case 22:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point22").GetComponent<Point22Manager>());
                break;
            case 23:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point23").GetComponent<Point23Manager>());
                break;
            case 24:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point24").GetComponent<Point24Manager>());
                break;
            case 25:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point25").GetComponent<Point25Manager>());
                break;
            case 26:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point26").GetComponent<Point26Manager>());
                break;
            case 27:
                IdentifyPoint(GameObject.FindGameObjectWithTag("Point27").GetComponent<Point27Manager>());
                break;
            case 28:
                
                if (PlayerPrefs.GetInt("Start") == 3)
                {
                    IdentifyPoint(GameObject.FindGameObjectWithTag("Point28").GetComponent<Point28Manager>());
                } else if (PlayerPrefs.GetInt("Start") == 4)
                {
                    IdentifyPoint(GameObject.FindGameObjectWithTag("LastOpening").GetComponent<LastOpeningManager>());
                }
                break;
            case 29:
                IdentifyPoint(GameObject.FindGameObjectWithTag("LastPoint").GetComponent<LastPointManager>());
                break;
            case 30:
                IdentifyPoint(GameObject.FindGameObjectWithTag("LastOpening").GetComponent<LastOpeningManager>());
                break;
        }
    }

    private void IdentifyPoint(BasicDialogueManager point)
    {
        // isBranching decides whether the click plays a reply or the main line.
        if (point.isBranching)
        {
            point.DisplaySpecialDialogue();
        }
        else
        {
            point.DisplayNextSentence();
        }
    }

    // automatically activated at the end of every dialogue to reset and prepare for the next dialogue
    public virtual void EndOfDialogue()
    {
        // Only hides the UI; queues and counters are kept, and derived managers can override to do
        // more.
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        return;
    }

    public virtual void EndBranch()
    {
        // Counts and discards the main line at the key position, since the branch replies stood in
        // for it, so the main queues must still hold a line or Dequeue throws. ReplaceChoice then
        // loads the next answer pair before the main line resumes.
        currentIndex = currentIndex + 1;
        nameQueue.Dequeue();
        dialogueQueue.Dequeue();
        isBranching = false;
        ReplaceChoice();
        DisplayNextSentence();
        return;
    }

}
