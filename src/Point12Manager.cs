/*
 * Runs the point 12 dialogue, showing the portrait of whichever of two characters is speaking.
 * When it ends, it hides the dialogue UI and swaps point 12 for point 13.
 */
using UnityEngine;

public class Point12Manager : BasicDialogueManager
{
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

    /// <summary>
    /// No PointIndex is written here; Point13Trigger writes 13 itself when it is triggered.
    /// </summary>
    override public void EndOfDialogue()
    {
        Teacher.SetActive(false);
        Alice.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point12.SetActive(false);
        Point13.SetActive(true);
    }
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Point12;
    public GameObject Point13;
}
