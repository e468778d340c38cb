/*
 * Runs the point 14 dialogue, showing the portrait of whichever of three characters is speaking.
 * When it ends, it hides the dialogue UI, swaps point 14 for point 15 and records 15 as the
 * current point index.
 */
using UnityEngine;

public class Point14Manager : BasicDialogueManager
{
    /// <summary>
    /// Each case sets all three portraits explicitly, so a previous speaker is always hidden when
    /// the next one is shown.
    /// </summary>
    override public void IdentifyChar(string name)
    {
        switch (name)
        {
            case "Teacher":
                Bear.SetActive(false);
                Alice.SetActive(false);
                Teacher.SetActive(true);
                break;
            case "Teddy Bear":
                Bear.SetActive(true);
                Teacher.SetActive(false);
                Alice.SetActive(false);
                break;
            case "Alice":
                Bear.SetActive(false);
                Teacher.SetActive(false);
                Alice.SetActive(true);
                break;
            // Unknown speakers hide all three portraits.
            default:
                Bear.SetActive(false);
                Teacher.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }

    override public void EndOfDialogue()
    {
        Teacher.SetActive(false);
        Alice.SetActive(false);
        Bear.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point14.SetActive(false);
        Point15.SetActive(true);
        PlayerPrefs.SetInt("PointIndex", 15);
    }
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Bear;
    public GameObject Point14;
    public GameObject Point15;
}
