/*
 * Runs the point 23 dialogue. Its ending opens the two repeatable points, 24 and 25.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Point23Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Point23;
    public GameObject Point24;
    public GameObject Point25;
    /// <summary>
    /// Activates points 24 and 25 together but records only 24 as the PointIndex.
    /// </summary>
    public override void EndOfDialogue()
    {
        this.Teacher.SetActive(false);
        Alice.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point23.SetActive(false);
        Point24.SetActive(true);
        Point25.SetActive(true);
        PlayerPrefs.SetInt("PointIndex", 24);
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
