/*
 * Runs the point 22 dialogue, which has no battle or branch. Its ending retires point 22 and opens
 * point 23.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Point22Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Point22;
    public GameObject Point23;
    /// <summary>
    /// Hides the speakers and UI, swaps point 22 for point 23, and saves PointIndex 23.
    /// </summary>
    public override void EndOfDialogue()
    {
        this.Teacher.SetActive(false);
        Alice.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point22.SetActive(false);
        Point23.SetActive(true);
        PlayerPrefs.SetInt("PointIndex", 23);
    }
    /// <summary>
    /// Shows the portrait that matches the speaker name; any other name hides both.
    /// </summary>
    public override void IdentifyChar(string name)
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
            default:
                Teacher.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }

}
