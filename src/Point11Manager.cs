/*
 * Runs the point 11 dialogue. Every key index is passed to Branch, and when a branch ends the
 * choice stored under "Point11Option" decides the outcome. Option 1 sends the player into a battle
 * against enemy 6; option 2 ends the dialogue at once. EndOfDialogue hides the UI, opens point 12
 * and records it as the current point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point11Manager : BasicDialogueManager
{
    override public void IdentifyKeyIndex(int index)
    {
        Branch();
    }

    override public void EndBranch()
    {
        int option = PlayerPrefs.GetInt("Point11Option");
        // Any option other than 1 or 2 leaves the dialogue as it is.
        switch (option)
        {
            case 1:
                // isBack lets Point11Trigger.Start resume with dialogue2 when the Battle scene
                // returns here.
                PlayerPrefs.SetInt("isBack", 1);
                PlayerPrefs.SetInt("EnemyIndex", 6);
                SceneManager.LoadScene("Battle");
                break;
            case 2:
                EndOfDialogue();
                break;
        }       
    }

    override public void EndOfDialogue()
    {
        Teacher.SetActive(false);
        Alice.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point11.SetActive(false);
        Point12.SetActive(true);
        PlayerPrefs.SetInt("PointIndex", 12);
    }

    override public void IdentifyChar(string name)
    {
        switch (name)
        {
            case "Teacher":
                Alice.SetActive(false);
                Teacher.SetActive(true);
                break;
            case "Alice":
                Teacher.SetActive(false);
                Alice.SetActive(true);
                break;
            // Unknown speakers hide both portraits.
            default:
                Teacher.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Point11;
    public GameObject Point12;
}
