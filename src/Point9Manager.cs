/*
 * Drives Point9's conversation, which closes the first map. Its end sets Start to 2 and reloads
 * the First Map scene, where OpeningTrigger then opens map 2 because PointIndex is still 9. At key
 * indexes 2 and 5, Point9Option decides between a battle with enemy 4 and simply closing the
 * dialogue box, and other key indexes branch. Speaker names swap the Teacher and Alice portraits
 * so at most one shows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point9Manager : BasicDialogueManager
{
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Map1;
    public GameObject Map2;
    public GameObject Map2OpeningTrigger;

    public override void EndOfDialogue() {
        //End of the first Battle. Add Opening and key point in Map 2
        PlayerPrefs.SetInt("Point9Option", 0);
        PlayerPrefs.SetInt("Start", 2);
        SceneManager.LoadScene("First Map");
    }

    public override void IdentifyChar(string name) {
        switch (name) {
            case "Teacher":
                Alice.SetActive(false);
                this.Teacher.SetActive(true);
                break;
            case "Girl":
                this.Teacher.SetActive(false);
                Alice.SetActive(true);
                break;
            case "Alice":
                this.Teacher.SetActive(false);
                Alice.SetActive(true);
                break;
            default:
                this.Teacher.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }

    public override void IdentifyKeyIndex(int index) {
        switch (index) {
            case 2:
                // Option 1 sets isBack before the battle, so Point9Trigger's Start plays dialogue2
                // when the scene starts again at PointIndex 9.
                if (PlayerPrefs.GetInt("Point9Option") == 1)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("EnemyIndex", 4);
                    SceneManager.LoadScene("Battle");
                }
                else
                {
                    // Any other option closes the conversation here without calling EndOfDialogue,
                    // so Start stays unchanged and the scene is not reloaded.
                    this.Teacher.SetActive(false);
                    DialogueBox.SetActive(false);
                    nextButton.SetActive(false);
                    currentIndex = 0;
                }
                break;
            // Key index 5 is handled exactly like key index 2.
            case 5:
                if (PlayerPrefs.GetInt("Point9Option") == 1)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("EnemyIndex", 4);
                    SceneManager.LoadScene("Battle");
                }
                else
                {
                    this.Teacher.SetActive(false);
                    DialogueBox.SetActive(false);
                    nextButton.SetActive(false);
                    currentIndex = 0;
                }
                break;
            default:
                Branch();
                break;
        }
    }
}
