/*
 * Runs Point3's conversation. Its end hides Point3, shows Point4 and saves PointIndex 4. Key index
 * 8 starts a battle with enemy 2 instead of branching, and speaker names switch the Teacher and
 * Alice portraits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point3Manager : BasicDialogueManager
{
    public GameObject Point3;
    public GameObject Point4;
    public GameObject Teacher;
    public GameObject Alice;
    public override void EndOfDialogue()
    {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point3.SetActive(false);
        Point4.SetActive(true);
        PlayerPrefs.SetInt("PointIndex", 4);
    }

    public override void IdentifyKeyIndex(int index)
    {
        switch (index)
        {
            case 8:
                PlayerPrefs.SetInt("isBack", 1);
                PlayerPrefs.SetInt("EnemyIndex", 2);
                // Adds 10 to the saved HP each time key index 8 is reached. Example: 100 becomes
                // 110 before the battle.
                PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("HP") + 10);
                SceneManager.LoadScene("Battle");
                break;
            default:
                Branch();
                break;
        }
    }

    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case "Teacher":
                this.Teacher.SetActive(true);
                break;
            case "Girl":
                Alice.SetActive(true);
                break;
            // Teacher and Girl only switch their own portrait on and leave the other as it was,
            // while any other name hides both.
            default:
                this.Teacher.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }
}
