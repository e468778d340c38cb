/*
 * Drives the opening dialogue of the second map. While the dialogue runs, it shows the portrait of
 * whichever of the two characters is speaking. When the dialogue ends, it hides the dialogue UI,
 * reveals the Point10 object, hides this opening object and records 10 as the current point index
 * in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Map2OpeningManager : BasicDialogueManager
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
            // A speaker name that matches neither case hides both portraits, for example for
            // narration lines.
            default:
                Teacher.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }

    override public void EndOfDialogue()
    {
        Alice.SetActive(false);
        Teacher.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point10.SetActive(true);
        Map2Opening.SetActive(false);
        PlayerPrefs.SetInt("PointIndex", 10);
    }

    public GameObject Alice;
    public GameObject Teacher;
    public GameObject Point10;
    public GameObject Map2Opening;
}
