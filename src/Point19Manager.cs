/*
 * Runs the point 19 dialogue. A key line switches to branch dialogues supplied by Point19Trigger.
 * When a branch ends, the player goes into battle, and the normal ending hands progress to point
 * 20.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Point19Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Ghost;
    public GameObject Point19;
    public GameObject Point20;
    /// <summary>
    /// Calls the base Branch() for any key index; the index value is not used.
    /// </summary>
    public override void IdentifyKeyIndex(int index)
    {
        Branch();
    }
    /// <summary>
    /// Marks a return and loads Battle. EnemyIndex is not written here, so the value stored last
    /// stays in PlayerPrefs.
    /// </summary>
    public override void EndBranch()
    {
        // attack the ghost
        PlayerPrefs.SetInt("isBack", 1);
        SceneManager.LoadScene("Battle");
    }
    /// <summary>
    /// Hides the speakers, the dialogue UI and point 19, activates point 20, and saves PointIndex
    /// 20.
    /// </summary>
    public override void EndOfDialogue()
    {
        this.Teacher.SetActive(false);
        Alice.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point19.SetActive(false);
        Point20.SetActive(true);
        PlayerPrefs.SetInt("PointIndex", 20);
    }

    /// <summary>
    /// Shows one of three portraits by speaker name; an unknown name hides all three.
    /// </summary>
    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case "Teacher":
                Alice.SetActive(false);
                Ghost.SetActive(false);
                Teacher.SetActive(true);
                break;
            case "Alice":
                Teacher.SetActive(false);
                Alice.SetActive(true);
                Ghost.SetActive(false);
                break;
            case "Ghost":
                Teacher.SetActive(false);
                Alice.SetActive(false);
                Ghost.SetActive(true);
                break;
            default:
                Teacher.SetActive(false);
                Ghost.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }

}
