/*
 * Each trigger of Point8 fights enemy 2 and raises Point8BattleNumber by 1. A scene start with the
 * count at 3 plays Point8's dialogue, and a count of -1 hides the point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point8Trigger : BasicDialogueTrigger
{
    public GameObject Point8;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("Point8BattleNumber") == 3) {
            GameObject.FindGameObjectWithTag("Point8").GetComponent<Point8Manager>().StartDialogue(dialogue);
        } else if (PlayerPrefs.GetInt("Point8BattleNumber") == -1) {
            Point8.SetActive(false);
        }
    }
    public override void TriggerDialogue() {
        PlayerPrefs.SetInt("PointIndex", 8);
        PlayerPrefs.SetInt("EnemyIndex", 2);
        // Example: three fights take the count from 0 to 3, and the next Start then plays the
        // dialogue.
        PlayerPrefs.SetInt("Point8BattleNumber", PlayerPrefs.GetInt("Point8BattleNumber") + 1);
        SceneManager.LoadScene("Battle");
    }
}
