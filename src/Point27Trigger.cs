/*
 * Makes point 27 a repeatable encounter driven by the saved Point27BattleNumber counter. Each
 * trigger raises the counter by one and either plays a dialogue or loads a battle against enemy
 * 10.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point27Trigger : BasicDialogueTrigger
{
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 27);
        // Counter 0 plays the intro dialogue. Counters 1 to 3 start battles. Counter 4 plays
        // dialogue2 and moves the count to 5, which Point27Manager uses to close the point. Values
        // of 5 or more fall back to battles.
        switch (PlayerPrefs.GetInt("Point27BattleNumber"))
        {
            case 0:
                PlayerPrefs.SetInt("Point27BattleNumber", PlayerPrefs.GetInt("Point27BattleNumber") + 1);
                GameObject.FindGameObjectWithTag("Point27").GetComponent<Point27Manager>().StartDialogue(dialogue);
                break;
            case 4:
                PlayerPrefs.SetInt("Point27BattleNumber", PlayerPrefs.GetInt("Point27BattleNumber") + 1);
                GameObject.FindGameObjectWithTag("Point27").GetComponent<Point27Manager>().StartDialogue(dialogue2);
                break;
            default:
                PlayerPrefs.SetInt("Point27BattleNumber", PlayerPrefs.GetInt("Point27BattleNumber") + 1);
                PlayerPrefs.SetInt("EnemyIndex", 10);
                SceneManager.LoadScene("Battle");
                break;
        }
    }
}
