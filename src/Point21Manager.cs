/*
 * Runs the point 21 dialogue, which includes the ghost. A key line starts a battle, and the normal
 * ending opens point 22.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Point21Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Ghost;
    public GameObject Point21;
    public GameObject Point22;
    /// <summary>
    /// Any key index stores EnemyIndex 9, marks a return and loads Battle.
    /// </summary>
    public override void IdentifyKeyIndex(int index)
    {
        PlayerPrefs.SetInt("EnemyIndex", 9);
        // attack the ghost
        PlayerPrefs.SetInt("isBack", 1);
        SceneManager.LoadScene("Battle");
    }
    /// <summary>
    /// The ghost portrait is hidden here as well, because this point has three speakers. Progress
    /// then moves to point 22.
    /// </summary>
    public override void EndOfDialogue()
    {
        this.Teacher.SetActive(false);
        Alice.SetActive(false);
        Ghost.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point21.SetActive(false);
        Point22.SetActive(true);
        PlayerPrefs.SetInt("PointIndex", 22);
    }
    /// <summary>
    /// Shows exactly one of three portraits by speaker name; an unknown name hides all three.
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
