/*
 * Runs the opening dialogue of the third map. IdentifyChar shows the portrait of whichever of
 * Teacher or Alice is speaking and hides both for any other name. EndOfDialogue closes the
 * dialogue UI and activates point 16.
 */
using UnityEngine;

public class Map3OpeningManager : BasicDialogueManager
{
    public GameObject Alice;
    public GameObject Teacher;
    public GameObject Point16;
    public GameObject Map3Opening;

    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case ("Teacher"):
                Alice.SetActive(false);
                Teacher.SetActive(true);
                break;
            case ("Alice"):
                Teacher.SetActive(false);
                Alice.SetActive(true);
                break;
            default:
                Teacher.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }
    public override void EndOfDialogue()
    {
        Alice.SetActive(false);
        Teacher.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point16.SetActive(true);
        Map3Opening.SetActive(false);
        // Saving PointIndex 16 is what lets Point16Trigger recognise this point when the scene
        // starts again.
        PlayerPrefs.SetInt("PointIndex", 16);
    }
}
