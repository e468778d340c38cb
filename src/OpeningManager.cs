/*
 * Closes the opening dialogue, shows the first point and stores PointIndex 1 in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpeningManager : BasicDialogueManager
{
    public GameObject Point1;
    public GameObject Opening;
    public override void EndOfDialogue()
    {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point1.SetActive(true);
        Opening.SetActive(false);
        PlayerPrefs.SetInt("PointIndex",1);
    }
}
