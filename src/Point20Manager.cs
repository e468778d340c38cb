/*
 * Runs the point 20 dialogue, which branches on the saved Point20Option. Option 1 leads through a
 * battle to point 21; any other value skips straight to point 23.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Point20Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Point23;
    public GameObject Point20;
    public GameObject Point21;
    /// <summary>
    /// Calls the base Branch() for any key index, whatever its value.
    /// </summary>
    public override void IdentifyKeyIndex(int index)
    {
        Branch();
    }
    public override void EndBranch()
    {
        // Option 1 stores EnemyIndex 10, marks a return and loads Battle. Any other value,
        // including an unset key (0), ends the dialogue at once.
        if(PlayerPrefs.GetInt("Point20Option") == 1)
        {
            PlayerPrefs.SetInt("EnemyIndex", 10);
            PlayerPrefs.SetInt("isBack", 1);
            SceneManager.LoadScene("Battle");
        }
        else
        {
            EndOfDialogue();
        }
        
    }
    /// <summary>
    /// Hides the speakers, the dialogue UI and point 20, then picks the next point from the same
    /// option.
    /// </summary>
    public override void EndOfDialogue()
    {
        this.Teacher.SetActive(false);
        Alice.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point20.SetActive(false);
        // For example, option 1 opens point 21 and saves PointIndex 21. Option 2 opens point 23
        // and saves 23, so points 21 and 22 are bypassed.
        if(PlayerPrefs.GetInt("Point20Option") == 1)
        {
            Point21.SetActive(true);
            PlayerPrefs.SetInt("PointIndex", 21);
        }
        else
        {
            Point23.SetActive(true);
            PlayerPrefs.SetInt("PointIndex", 23);
        }
    }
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
