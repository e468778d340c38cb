/*
 * Runs the dialogue at point 17. Index 13 opens a branch, and finishing a branch goes to the
 * Battle scene. IdentifyChar swaps among Teacher, Alice and Ghost, and EndOfDialogue hands over to
 * point 18.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point17Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Ghost;
    public GameObject Point17;
    public GameObject Point18;

    public override void IdentifyKeyIndex(int index)
    {
        if (index == 13)
        {
            // Branch comes from BasicDialogueManager; the branch queues for this point are built
            // in Point17Trigger.Start.
            Branch();
        }
        
    }

    public override void EndBranch()
    {
        // No EnemyIndex is written here; only isBack is set before the Battle scene loads.
        PlayerPrefs.SetInt("isBack", 1);
        SceneManager.LoadScene("Battle");
    }

    public override void EndOfDialogue()
    {
        Teacher.SetActive(false);
        Alice.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point17.SetActive(false);
        Point18.SetActive(true);
        // PointIndex 18 moves the resume point past this scene's point.
        PlayerPrefs.SetInt("PointIndex", 18);
    }

    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case ("Teacher"):
                Alice.SetActive(false);
                Ghost.SetActive(false);
                Teacher.SetActive(true);
                break;
            case ("Alice"):
                Teacher.SetActive(false);
                Alice.SetActive(true);
                Ghost.SetActive(false);
                break;
            case ("Ghost"):
                Teacher.SetActive(false);
                Alice.SetActive(false);
                Ghost.SetActive(true);
                break;
            default:
                Teacher.SetActive(false);
                Ghost.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }
}
