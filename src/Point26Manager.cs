/*
 * Runs the point 26 dialogue. A key line starts a battle, and the normal ending opens points 27
 * and 28.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Point26Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Point26;
    public GameObject Point27;
    public GameObject Point28;
    /// <summary>
    /// Any key index stores EnemyIndex 10, marks a return and loads Battle.
    /// </summary>
    public override void IdentifyKeyIndex(int index)
    {
        PlayerPrefs.SetInt("isBack", 1);
        PlayerPrefs.SetInt("EnemyIndex", 10);
        SceneManager.LoadScene("Battle");
    }
    /// <summary>
    /// Hides the speakers, the UI and point 26, and activates points 27 and 28 together.
    /// </summary>
    public override void EndOfDialogue()
    {
        this.Teacher.SetActive(false);
        Alice.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point26.SetActive(false);
        Point28.SetActive(true);
        Point27.SetActive(true);
        // Only 27 is recorded as PointIndex, and isPoint27 is set to 1 to flag the newly opened
        // point.
        PlayerPrefs.SetInt("PointIndex", 27);
        PlayerPrefs.SetInt("isPoint27", 1);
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
