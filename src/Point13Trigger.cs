/*
 * Decides what happens on each visit to point 13, driven by the counter stored under
 * "Point13BattleNumber". Counts 0, 3, 5 and 6 follow a fixed script: the opening dialogue, a
 * battle against enemy 5, a battle against enemy 6, then the closing dialogue2. Counts 1, 2, 4,
 * and 7 or more roll a random event: a gain or loss of magic, a heal, or a battle. Every path
 * increments the counter before starting a dialogue or loading the Battle scene, and each battle
 * also sets "isBack" and "EnemyIndex".
 */
using UnityEngine;

public class Point13Trigger : BasicDialogueTrigger
{
    public Dialogue special1;
    public Dialogue special2;
    public Dialogue special3;

    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 13);
        // Example sequence: visit 0 plays dialogue, visits 1 and 2 are random, visit 3 fights
        // enemy 5, visit 4 is random, visit 5 fights enemy 6, and visit 6 plays dialogue2, which
        // leaves the count at 7.
        int times = PlayerPrefs.GetInt("Point13BattleNumber");
        switch (times)
        {
            case 0:
                PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                GameObject.FindGameObjectWithTag("Point13").GetComponent<Point13Manager>().StartDialogue(dialogue);
                break;
            // The counter is saved before the scene loads, so the next visit moves on to the
            // following step instead of repeating this battle.
            case 3:
                PlayerPrefs.SetInt("isBack", 1);
                PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                PlayerPrefs.SetInt("EnemyIndex", 5);
                UnityEngine.SceneManagement.SceneManager.LoadScene("Battle");
                break;
            case 5:
                PlayerPrefs.SetInt("isBack", 1);
                PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                PlayerPrefs.SetInt("EnemyIndex", 6);
                UnityEngine.SceneManagement.SceneManager.LoadScene("Battle");
                break;
            // Moving to 7 here is what lets Point13Manager.EndOfDialogue open point 14 when
            // dialogue2 ends.
            case 6:
                PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                GameObject.FindGameObjectWithTag("Point13").GetComponent<Point13Manager>().StartDialogue(dialogue2);
                break;
            default:
                // random is 0 to 99. The ranges give 10% each to magic +2, the heal, magic -2 and
                // enemies 1, 6, 2 and 3, then 15% to enemy 5 and 15% to the last branch (enemy 6).
                // Enemy 6 therefore comes up 25% of the time.
                int random = Random.Range(0, 100);
                if (random > 0 && random <= 10)
                {
                    PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                    PlayerPrefs.SetInt("Alchemy", PlayerPrefs.GetInt("Alchemy") + 2);
                    PlayerPrefs.SetInt("Holy", PlayerPrefs.GetInt("Holy") + 2);
                    PlayerPrefs.SetInt("Curse", PlayerPrefs.GetInt("Curse") + 2);
                    GameObject.FindGameObjectWithTag("Point13").GetComponent<Point13Manager>().StartDialogue(special1);
                }
                else if (random > 10 && random <= 20)
                {
                    PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                    // The heal works on the saved HP and MaxHP values, not on a live player. With
                    // MaxHP 75 and HP 60, 60 + 37 = 97 is clamped to 75.
                    PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("HP") + (int)(PlayerPrefs.GetInt("MaxHP") * 0.5));
                    if (PlayerPrefs.GetInt("HP") > PlayerPrefs.GetInt("MaxHP"))
                    {
                        PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
                    }
                    GameObject.FindGameObjectWithTag("Point13").GetComponent<Point13Manager>().StartDialogue(special2);
                }
                else if (random > 20 && random <= 30)
                {
                    PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                    // Counts below 2 are set to 0, so a count of 1 becomes 0 rather than -1.
                    if (PlayerPrefs.GetInt("Alchemy") < 2)
                    {
                        PlayerPrefs.SetInt("Alchemy", 0);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Alchemy", PlayerPrefs.GetInt("Alchemy") - 2);
                    }
                    if (PlayerPrefs.GetInt("Holy") < 2)
                    {
                        PlayerPrefs.SetInt("Holy", 0);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Holy", PlayerPrefs.GetInt("Holy") - 2);
                    }
                    if (PlayerPrefs.GetInt("Curse") < 2)
                    {
                        PlayerPrefs.SetInt("Curse", 0);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Curse", PlayerPrefs.GetInt("Curse") - 2);
                    }
                    GameObject.FindGameObjectWithTag("Point13").GetComponent<Point13Manager>().StartDialogue(special3);
                }
                else if (random > 30 && random <= 40)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 1);
                    UnityEngine.SceneManagement.SceneManager.LoadScene("Battle");
                }
                else if (random > 40 && random <= 50)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 6);
                    UnityEngine.SceneManagement.SceneManager.LoadScene("Battle");
                }
                else if (random > 50 && random <= 60)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 2);
                    UnityEngine.SceneManagement.SceneManager.LoadScene("Battle");
                }
                else if (random > 60 && random <= 70)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 3);
                    UnityEngine.SceneManagement.SceneManager.LoadScene("Battle");
                }
                else if (random > 70 && random <= 85)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 5);
                    UnityEngine.SceneManagement.SceneManager.LoadScene("Battle");
                }
                else
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("Point13BattleNumber", PlayerPrefs.GetInt("Point13BattleNumber") + 1);
                    PlayerPrefs.SetInt("EnemyIndex", 6);
                    UnityEngine.SceneManagement.SceneManager.LoadScene("Battle");
                }
                break;
        }
        
    }
}
