/*
 * Closes Point1's conversation by hiding Point1, showing Point2 and saving PointIndex 2. Reaching
 * key index 6 instead sets isBack, picks enemy 1 and loads the Battle scene, while other key
 * indexes branch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point1Manager : BasicDialogueManager
{
    public GameObject Point1;
    public GameObject Point2;

    public override void EndOfDialogue() {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point1.SetActive(false);
        Point2.SetActive(true);
        PlayerPrefs.SetInt("PointIndex", 2);
    }

    public override void IdentifyKeyIndex(int index)
    {
        switch (index)
        {
            case 6:
                PlayerPrefs.SetInt("isBack", 1);
                PlayerPrefs.SetInt("EnemyIndex", 1);
                SceneManager.LoadScene("Battle");
                break;
            default:
                Branch();
                break;
        }
    }
}
