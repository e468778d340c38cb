/*
 * Runs the point 28 dialogue, which introduces a third speaker. A key line starts a battle against
 * enemy 11. The normal ending sets Start to 4 and returns to the first map.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Point28Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject TimeKeeper;
    public GameObject Point28;
    public GameObject Map3;
    /// <summary>
    /// Any key index stores EnemyIndex 11, marks a return and loads Battle.
    /// </summary>
    public override void IdentifyKeyIndex(int index)
    {
        PlayerPrefs.SetInt("isBack", 1);
        PlayerPrefs.SetInt("EnemyIndex", 11);
        SceneManager.LoadScene("Battle");
    }
    /// <summary>
    /// Hides every portrait, the UI, point 28 and Map3 before loading the scene.
    /// </summary>
    public override void EndOfDialogue()
    {
        Teacher.SetActive(false);
        Alice.SetActive(false);
        TimeKeeper.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point28.SetActive(false);
        Map3.SetActive(false);
        // Start 4 is saved for the First Map scene, whereas the introduction ending saved -1.
        PlayerPrefs.SetInt("Start", 4);
        SceneManager.LoadScene("First Map");
    }
    /// <summary>
    /// The names "???" and "Time Keeper" both show the TimeKeeper portrait. Any other unknown name
    /// hides all three portraits.
    /// </summary>
    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case "Teacher":
                Alice.SetActive(false);
                TimeKeeper.SetActive(false);
                Teacher.SetActive(true);
                break;
            case "Alice":
                Teacher.SetActive(false);
                Alice.SetActive(true);
                TimeKeeper.SetActive(false);
                break;
            case "???":
                Teacher.SetActive(false);
                Alice.SetActive(false);
                TimeKeeper.SetActive(true);
                break;
            case "Time Keeper":
                Teacher.SetActive(false);
                Alice.SetActive(false);
                TimeKeeper.SetActive(true);
                break;
            default:
                Teacher.SetActive(false);
                TimeKeeper.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }

}
