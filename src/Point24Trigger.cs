/*
 * Makes point 24 a repeatable encounter that is driven by the saved Point24BattleNumber counter.
 * Every path raises the counter by one. Fixed steps handle the first visits: an intro dialogue, a
 * battle, a heal and a closing dialogue. All other visits roll a random outcome, either a heal or
 * a battle with one of several enemies. Battles load the Battle scene with isBack set, while heals
 * and dialogues stay in this scene through Point24Manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point24Trigger : BasicDialogueTrigger
{
    public Dialogue special1;
    public override void TriggerDialogue()
    {
        // PointIndex is saved before any scene load, so the value is already stored when a battle
        // starts.
        PlayerPrefs.SetInt("PointIndex", 24);
        int i;
        // Counter sequence: 0 gives the intro dialogue, 1 a fixed battle, 2 a heal, and 6
        // dialogue2. The values 3, 4, 5 and any value of 7 or more fall to the random roll.
        switch (PlayerPrefs.GetInt("Point24BattleNumber"))
        {
            case 0:
                PlayerPrefs.SetInt("Point24BattleNumber", PlayerPrefs.GetInt("Point24BattleNumber") + 1);
                GameObject.FindGameObjectWithTag("Point24").GetComponent<Point24Manager>().StartDialogue(dialogue);
                break;
            case 1:
                // The first battle always uses EnemyIndex 9.
                PlayerPrefs.SetInt("isBack", 1);
                PlayerPrefs.SetInt("Point24BattleNumber", PlayerPrefs.GetInt("Point24BattleNumber") + 1);
                PlayerPrefs.SetInt("EnemyIndex", 9);
                SceneManager.LoadScene("Battle");
                break;
            case 2:
                PlayerPrefs.SetInt("Point24BattleNumber", PlayerPrefs.GetInt("Point24BattleNumber") + 1);
                // Heals 30% of MaxHP, truncated to an int. For example, MaxHP 95 gives a heal of
                // 28, and HP 80 rises to 108, which the next check caps at 95.
                PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("HP") + (int)(PlayerPrefs.GetInt("MaxHP") * 0.3));
                if(PlayerPrefs.GetInt("HP") > PlayerPrefs.GetInt("MaxHP"))
                {
                    PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
                }
                GameObject.FindGameObjectWithTag("Point24").GetComponent<Point24Manager>().StartDialogue(special1);
                break;
            // Raising the counter from 6 to 7 here is what lets Point24Manager unlock point 26
            // when this dialogue ends.
            case 6:
                PlayerPrefs.SetInt("Point24BattleNumber", PlayerPrefs.GetInt("Point24BattleNumber") + 1);
                GameObject.FindGameObjectWithTag("Point24").GetComponent<Point24Manager>().StartDialogue(dialogue2);
                break;
            default:
                // Random.Range with int bounds returns 0 to 99, giving 100 equally likely values.
                i = UnityEngine.Random.Range(0, 100);
                // 1–10 heals (10%). Then 11–20, 21–30, 31–40, 41–50 and 51–60 pick enemies 1, 2,
                // 3, 5 and 6 (10% each).
                if (0 < i && i <= 10)
                {
                    PlayerPrefs.SetInt("Point24BattleNumber", PlayerPrefs.GetInt("Point24BattleNumber") + 1);
                    // Same heal as case 2: 30% of MaxHP, truncated, and capped at MaxHP. isBack is
                    // not set, because no scene change follows.
                    PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("HP") + (int)(PlayerPrefs.GetInt("MaxHP") * 0.3));
                    if (PlayerPrefs.GetInt("HP") > PlayerPrefs.GetInt("MaxHP"))
                    {
                        PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
                    }
                    GameObject.FindGameObjectWithTag("Point24").GetComponent<Point24Manager>().StartDialogue(special1);
                }
                else if (10 < i && i <= 20)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point24BattleNumber", PlayerPrefs.GetInt("Point24BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 1);
                    SceneManager.LoadScene("Battle");
                }
                else if (20 < i && i <= 30)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point24BattleNumber", PlayerPrefs.GetInt("Point24BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 2);
                    SceneManager.LoadScene("Battle");
                }
                else if (30 < i && i <= 40)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point24BattleNumber", PlayerPrefs.GetInt("Point24BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 3);
                    SceneManager.LoadScene("Battle");
                }
                else if (40 < i && i <= 50)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point24BattleNumber", PlayerPrefs.GetInt("Point24BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 5);
                    SceneManager.LoadScene("Battle");
                }
                else if (50 < i && i <= 60)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point24BattleNumber", PlayerPrefs.GetInt("Point24BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 6);
                    SceneManager.LoadScene("Battle");
                }
                else
                {
                    // Catches 0 and 61–99, which is 40 of the 100 values, so enemy 9 is the most
                    // likely outcome.
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point24BattleNumber", PlayerPrefs.GetInt("Point24BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 9);
                    SceneManager.LoadScene("Battle");
                }
                break;
        }
    }
}
