/*
 * Runs the point 18 dialogue. A key line sends the player into a battle, and the normal ending
 * retires point 18 and activates point 19.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Point18Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Point18;
    public GameObject Point19;
    /// <summary>
    /// The index argument is ignored, so any key index starts the battle. isBack lets
    /// Point18Trigger replay dialogue2 on return, and EnemyIndex 10 is stored for the Battle scene.
    /// </summary>
    public override void IdentifyKeyIndex(int index)
    {
        PlayerPrefs.SetInt("isBack", 1);
        PlayerPrefs.SetInt("EnemyIndex", 10);
        SceneManager.LoadScene("Battle");
    }
    /// <summary>
    /// Hides the speakers and dialogue UI, then swaps point 18 for point 19. Saving PointIndex 19
    /// makes later trigger Start checks target the next point.
    /// </summary>
    public override void EndOfDialogue()
    {

        this.Teacher.SetActive(false);
        Alice.SetActive(false);
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point18.SetActive(false);
        Point19.SetActive(true);
        PlayerPrefs.SetInt("PointIndex", 19);
    }
    /// <summary>
    /// Shows only the portrait that matches the speaker name; any other name hides both portraits.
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
