/*
 * Runs the dialogues played at point 13, choosing which of three portraits to show, and closes the
 * dialogue UI when one ends. Point 13 is visited repeatedly, driven by the counter
 * "Point13BattleNumber". This method does not hide Point13; it opens point 14 only when that
 * counter is 7.
 */
using UnityEngine;

public class Point13Manager : BasicDialogueManager
{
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
        Alice.SetActive(false);
        Teacher.SetActive(false);
        Bear.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        // In the sequence run by Point13Trigger, the counter is exactly 7 only while dialogue2
        // plays (started at count 6 and incremented first). So point 14 opens after that dialogue
        // ends.
        if (PlayerPrefs.GetInt("Point13BattleNumber") == 7)
        {
            Point14.SetActive(true);
            PlayerPrefs.SetInt("PointIndex", 14);
        }
    }
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Bear;
    public GameObject Point13;
    public GameObject Point14;
}
