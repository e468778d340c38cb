/*
 * Runs the dialogue at point 15. It swaps speaker portraits among Teacher, Alice and Witch, leaves
 * for a battle at a key dialogue index, and returns to the first map when the dialogue ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point15Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Witch;
    public GameObject Point15;

    public override void IdentifyKeyIndex(int index)
    {
        // Index 11 saves isBack and EnemyIndex 7 before loading the Battle scene. When the scene
        // starts again, Point15Trigger checks isBack together with PointIndex 15 to resume with
        // its second dialogue.
        if (index == 11)
        {
            PlayerPrefs.SetInt("isBack", 1);
            PlayerPrefs.SetInt("EnemyIndex", 7);
            SceneManager.LoadScene("Battle");
        }
    }

    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case ("Teacher"):
                Alice.SetActive(false);
                Teacher.SetActive(true);
                Witch.SetActive(false);
                break;
            case ("Alice"):
                Teacher.SetActive(false);
                Alice.SetActive(true);
                Witch.SetActive(false);
                break;
            case ("Witch"):
                Teacher.SetActive(false);
                Alice.SetActive(false);
                Witch.SetActive(true);
                break;
            // Any name other than the three speakers hides every portrait.
            default:
                Teacher.SetActive(false);
                Alice.SetActive(false);
                Witch.SetActive(false);
                break;
        }
    }
    public override void EndOfDialogue()
    {
        Teacher.SetActive(false);
        Alice.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point15.SetActive(false);
        // PlayerPrefs keeps the value 3 under "Start" across the load of the First Map scene.
        PlayerPrefs.SetInt("Start", 3);
        SceneManager.LoadScene("First Map");
    }
}
