/*
 * Each trigger of Point7 fights enemy 3 and raises Point7BattleNumber by 1. A scene start with the
 * count at 3 plays Point7's dialogue, and a count of -1 hides the point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point7Trigger : BasicDialogueTrigger
{
    public GameObject Point7;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("Point7BattleNumber") == 3) {
            GameObject.FindGameObjectWithTag("Point7").GetComponent<Point7Manager>().StartDialogue(dialogue);
        } else if (PlayerPrefs.GetInt("Point7BattleNumber") == -1) {
            Point7.SetActive(false);
        }
    }
    public override void TriggerDialogue() {
        PlayerPrefs.SetInt("PointIndex", 7);
        PlayerPrefs.SetInt("EnemyIndex", 3);
        // Example: three fights take the count from 0 to 3, and the next Start then plays the
        // dialogue.
        PlayerPrefs.SetInt("Point7BattleNumber", PlayerPrefs.GetInt("Point7BattleNumber") + 1);
        SceneManager.LoadScene("Battle");
    }
}
