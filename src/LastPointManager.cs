/*
 * Runs the dialogue before the final battle: IdentifyChar shows the object for the speaking
 * character, and IdentifyKeyIndex sets up and loads the battle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LastPointManager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject EvilWizard;
    /// <summary>
    /// The index argument is not read. Every call stores EnemyIndex 12, PointIndex 30 and isBack 1,
    /// restores HP to MaxHP in PlayerPrefs, and then loads the Battle scene.
    /// </summary>
    public override void IdentifyKeyIndex(int index)
    {
        PlayerPrefs.SetInt("isBack", 1);
        PlayerPrefs.SetInt("EnemyIndex", 12);
        PlayerPrefs.SetInt("PointIndex", 30);
        PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
        SceneManager.LoadScene("Battle");
    }

    /// <summary>
    /// Exactly one of the three character objects is shown for a matching name; any other name
    /// hides all three.
    /// </summary>
    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case "Teacher":
                Alice.SetActive(false);
                EvilWizard.SetActive(false);
                Teacher.SetActive(true);
                break;
            case "Alice":
                Teacher.SetActive(false);
                Alice.SetActive(true);
                EvilWizard.SetActive(false);
                break;
            case "Evil Wizard":
                Teacher.SetActive(false);
                Alice.SetActive(false);
                EvilWizard.SetActive(true);
                break;
            default:
                Teacher.SetActive(false);
                EvilWizard.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }
}
