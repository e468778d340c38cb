/*
 * Makes point 25 a repeatable encounter driven by the saved Point25BattleNumber counter. Each
 * trigger raises the counter by one and either plays a dialogue or loads a battle against enemy 8.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point25Trigger : BasicDialogueTrigger
{
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 25);
        // Counter 0 plays the intro dialogue. Counters 1 to 4 each start a battle. Counter 5 plays
        // dialogue2 and moves the count to 6, which Point25Manager rewards. Values of 6 or more
        // fall to the battle default again.
        switch (PlayerPrefs.GetInt("Point25BattleNumber"))
        {
            case 0:
                PlayerPrefs.SetInt("Point25BattleNumber", PlayerPrefs.GetInt("Point25BattleNumber") + 1);
                GameObject.FindGameObjectWithTag("Point25").GetComponent<Point25Manager>().StartDialogue(dialogue);
                break;
            case 5:
                PlayerPrefs.SetInt("Point25BattleNumber", PlayerPrefs.GetInt("Point25BattleNumber") + 1);
                GameObject.FindGameObjectWithTag("Point25").GetComponent<Point25Manager>().StartDialogue(dialogue2);
                break;
            default:
                PlayerPrefs.SetInt("Point25BattleNumber", PlayerPrefs.GetInt("Point25BattleNumber") + 1);
                // This battle path does not set isBack.
                PlayerPrefs.SetInt("EnemyIndex", 8);
                SceneManager.LoadScene("Battle");
                break;
        }
    }
}
