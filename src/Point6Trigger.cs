/*
 * Each trigger of Point6 fights enemy 1 and raises Point6BattleNumber by 1. A scene start with the
 * count at 2 plays Point6's dialogue, and a count of -1 hides the point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point6Trigger : BasicDialogueTrigger
{
    public GameObject Point6;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("Point6BattleNumber") == 2) {
            GameObject.FindGameObjectWithTag("Point6").GetComponent<Point6Manager>().StartDialogue(dialogue);
        } else if (PlayerPrefs.GetInt("Point6BattleNumber") == -1) {
            Point6.SetActive(false);
        }
    }
    public override void TriggerDialogue() {
        PlayerPrefs.SetInt("PointIndex", 6);
        PlayerPrefs.SetInt("EnemyIndex", 1);
        // Example: the count goes 0 to 1 to 2 over two fights, and the next Start then plays the
        // dialogue.
        PlayerPrefs.SetInt("Point6BattleNumber", PlayerPrefs.GetInt("Point6BattleNumber") + 1);
        SceneManager.LoadScene("Battle");
    }
}
