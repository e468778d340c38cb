/*
 * Runs the dialogue at point 16. At index 8 it sends the player to a battle, IdentifyChar shows
 * one portrait among Teacher, Alice and Knight, and EndOfDialogue closes the dialogue and
 * activates point 17.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point16Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Knight;
    public GameObject Point16;
    public GameObject Point17;

    public override void IdentifyKeyIndex(int index)
    {
        // isBack and EnemyIndex 8 are saved before the Battle scene loads, because Point16Trigger
        // reads isBack and PointIndex 16 on return to choose dialogue2.
        if (index == 8)
        {
            PlayerPrefs.SetInt("isBack", 1);
            PlayerPrefs.SetInt("EnemyIndex", 8);
            SceneManager.LoadScene("Battle");
        }
    }

    public override void EndOfDialogue()
    {
        Teacher.SetActive(false);
        Alice.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point16.SetActive(false);
        Point17.SetActive(true);
        // Advancing PointIndex to 17 means a later scene start no longer resumes point 16.
        PlayerPrefs.SetInt("PointIndex", 17);
    }

    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case ("Teacher"):
                Alice.SetActive(false);
                Knight.SetActive(false);
                Teacher.SetActive(true);
                break;
            case ("Alice"):
                Teacher.SetActive(false);
                Alice.SetActive(true);
                Knight.SetActive(false);
                break;
            case ("Knight"):
                Teacher.SetActive(false);
                Alice.SetActive(false);
                Knight.SetActive(true);
                break;
            // An unknown speaker name hides all three portraits.
            default:
                Teacher.SetActive(false);
                Knight.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }
}
