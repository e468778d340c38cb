/*
 * Runs a battle against an enemy with two switchable mechanics, on top of the shared
 * SpecificBattle flow. Start links to the battle system found by tag, applies a stat trade-off
 * chosen earlier under "Point14Option" and fills the HP bars. Damage settles a direct exchange
 * from the round result, swapping which side wins when isRevert is set. CreateSpecialSentence2
 * resolves the player's skill, with isReflect cancelling an Absorb heal, and
 * CreateSpecialSentence3 applies poison ticks and notes the reversal. Win saves the player's state
 * and grants skill uses to PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WitchBattle : SpecificBattle
{
    /// <summary>
    /// When set, Damage swaps the effects of results 1 and -1, CreateSpecialSentence2 uses the
    /// alternate skill rules, and CreateSpecialSentence3 adds a notice line.
    /// </summary>
    public bool isRevert;
    /// <summary>
    /// Cancels the heal from Absorb. CreateSpecialSentence2 clears it each call, so it lasts for a
    /// single skill resolution.
    /// </summary>
    public bool isReflect;

    private void Start()
    {
        // The queue must exist before the CreateSpecialSentence methods enqueue into it.
        queue = new Queue<string>();

        battleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        enemy = battleSystem.enemy;
        player = battleSystem.player;

        battleSystem.battleText.text = enemy.GetName() + " appears.\n" + "Battle starts.";
        battleSystem.next.SetActive(true);

        // Example for option 1: damage 20 becomes 24, and MaxHP 100 becomes 80, with an HP of 95
        // clamped to 80. Any option other than 1 or 2 leaves the stats unchanged.
        if (PlayerPrefs.GetInt("Point14Option") == 1)
        {
            // Damage: 1.2x, HP: 0.8x
            player.SetDamage((int)(player.GetDamage() * 1.2));
            player.SetMaxHP((int)(player.GetMaxHP() * 0.8));
            if (player.GetHP() > player.GetMaxHP())
            {
                player.SetHP(player.GetMaxHP());
            }
        }
        else if (PlayerPrefs.GetInt("Point14Option") == 2)
        {
            // Damage: 0.8x, HP: 1.2x
            player.SetDamage((int)(player.GetDamage() * 0.8));
            player.SetMaxHP((int)(player.GetMaxHP() * 1.2));
            // Option 2 also refills HP to the new maximum, for example 120.
            player.SetHP(player.GetMaxHP());
        }

        // The bars are refreshed after the trade-off so they reflect the changed maximum.
        battleSystem.PlayerHPText.text = player.GetHP() + "/" + player.GetMaxHP();
        battleSystem.EnemyHPText.text = enemy.GetHP() + "/" + enemy.GetMaxHP();
        battleSystem.EnemyHP.fillAmount = (float)enemy.GetHP() / (float)enemy.GetMaxHP();
        battleSystem.PlayerHP.fillAmount = (float)player.GetHP() / (float)player.GetMaxHP();
    }

    public override void Win()
    {
        StopAllCoroutines();

        battleSystem.next.SetActive(false);
        battleSystem.EndBox.SetActive(true);
        battleSystem.EndText.text = EndingBattle();
        // The float overload of Random.Range can return any value from 1 to 3.8, and the int cast
        // truncates, so the reward is 1, 2 or 3.
        int reflection = (int)Random.Range(1f, 3.8f); 
        battleSystem.EndText.text = battleSystem.EndText.text + "You gain Reflection × " + reflection;

        // Heal, Prediction and Lucky Draw are reset to one use each, while Reflection uses are
        // added to any already saved.
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Prediction", 1);
        PlayerPrefs.SetInt("Lucky Draw", 1);
        PlayerPrefs.SetInt("hasReflection", 1);
        PlayerPrefs.SetInt("Reflection", PlayerPrefs.GetInt("Reflection") + reflection);
        PlayerPrefs.SetInt("HP", player.GetHP());
        PlayerPrefs.SetInt("Alchemy", player.GetAlchemy());
        PlayerPrefs.SetInt("Holy", player.GetHoly());
        PlayerPrefs.SetInt("Curse", player.GetCurse());
        // Clearing the option means a later Start applies no trade-off unless a new choice is
        // stored.
        PlayerPrefs.SetInt("Point14Option", 0);
    }

    public override string Damage(int result)
    {
        // Without an enemy skill, result 1 lets the player's full damage land, and result 0 hurts
        // both sides at 80%, truncated: enemy damage 15 gives 12, player damage 24 gives 19.
        // Result -1 or any other value hits the player with the enemy's full damage.
        if (!enemy.isUsingSkill)
        {
            if (!isRevert)
            {
                if (result == 1)
                {
                    int damageFromPlayer = player.GetDamage();
                    enemy.SetHP(enemy.GetHP() - damageFromPlayer);
                    return enemy.GetName() + " -" + damageFromPlayer + " HP.";
                }
                else if (result == 0)
                {
                    int damageToPlayer = (int)(enemy.GetDamage() * 0.8f);
                    player.SetHP(player.GetHP() - damageToPlayer);
                    int damageFromPlayer = (int)(player.GetDamage() * 0.8f);
                    enemy.SetHP(enemy.GetHP() - damageFromPlayer);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return enemy.GetName() + " -" + damageFromPlayer + " HP, You -" + damageToPlayer + " HP.";
                }
                else if (result == -1)
                {
                    int damageToPlayer = enemy.GetDamage();
                    player.SetHP(player.GetHP() - damageToPlayer);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + damageToPlayer + " HP.";
                }
                else
                {
                    int damageToPlayer = enemy.GetDamage();
                    player.SetHP(player.GetHP() - damageToPlayer);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + damageToPlayer + " HP.";
                }
            }
            else
            {
                // In revert mode -1 takes the role of 1 and 1 takes the role of -1, while 0 and
                // other values behave as in normal mode.
                if (result == -1)
                {
                    int damageFromPlayer = player.GetDamage();
                    enemy.SetHP(enemy.GetHP() - damageFromPlayer);
                    return enemy.GetName() + " -" + damageFromPlayer + " HP.";
                }
                else if (result == 0)
                {
                    int damageToPlayer = (int)(enemy.GetDamage() * 0.8f);
                    player.SetHP(player.GetHP() - damageToPlayer);
                    int damageFromPlayer = (int)(player.GetDamage() * 0.8f);
                    enemy.SetHP(enemy.GetHP() - damageFromPlayer);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return enemy.GetName() + " -" + damageFromPlayer + " HP, You -" + damageToPlayer + " HP.";
                }
                else if (result == 1)
                {
                    int damageToPlayer = enemy.GetDamage();
                    player.SetHP(player.GetHP() - damageToPlayer);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + damageToPlayer + " HP.";
                }
                else
                {
                    int damageToPlayer = enemy.GetDamage();
                    player.SetHP(player.GetHP() - damageToPlayer);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + damageToPlayer + " HP.";
                }
            }
        }
        else
        {
            // While the enemy uses a skill, the last case leaves enemy HP unchanged (it subtracts
            // 0) yet still plays the hit animation.
            if (enemy.GetAction().Equals("None"))
            {
                return "Direct attack has no effect in this turn.";
            }
            else if (player.GetPlayerAction().Equals("No Action") || player.GetPlayerAction().Equals("All"))
            {
                return "Nothing happens.";
            }
            else
            {
                int damageFromPlayer = 0;
                enemy.SetHP(enemy.GetHP() - damageFromPlayer);
                GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                return enemy.GetName() + " -" + damageFromPlayer + " HP";
            }
        }
    }

    override public void CreateSpecialSentence2()
    {
        string special = string.Empty;
        // Normally every skill uses its own Effect, except Absorb while isReflect is set. In
        // revert mode Poison, Lava and Absorb take effect only against certain enemy actions, and
        // every other skill uses its own Effect.
        if (!isRevert)
        {
            if (player.isUsingSkill)
            {
                if (player.GetSkill().GetName().Equals("Absorb"))
                {
                    if (isReflect)
                    {
                        special = "You recover 0 HP.\n";
                    }
                    else
                    {
                        special = player.GetSkill().Effect();
                    }
                }
                else
                {
                    special = player.GetSkill().Effect();
                }
            }
        }
        else
        {
            if (player.isUsingSkill)
            {
                if (player.GetSkill().GetName().Equals("Poison"))
                {
                    // Poison takes hold only against a Holy action and only if the enemy is not
                    // already poisoned; the damage ticks are handled in CreateSpecialSentence3.
                    if (enemy.GetAction().Equals("Holy") && !enemy.isPoisoned)
                    {
                        enemy.isPoisoned = true;
                        special = enemy.GetName() + " is poisoned.\n";
                    }
                }
                else if (player.GetSkill().GetName().Equals("Lava"))
                {
                    if (enemy.GetAction().Equals("Holy"))
                    {
                        enemy.SetHP(enemy.GetHP() - player.GetDamage());
                        special = enemy.GetName() + " is hurt by splashed lava. -" + player.GetDamage() + " HP.\n";
                    }
                }
                else if (player.GetSkill().GetName().Equals("Absorb"))
                {
                    if (isReflect)
                    {
                        special = "You recover 0 HP.\n";
                    }
                    else
                    {
                        // Absorb heals the full damage stat against Alchemy and 80%, truncated,
                        // against Holy (24 gives 19). Against any other action it heals nothing
                        // and adds no text.
                        if (enemy.GetAction().Equals("Alchemy"))
                        {
                            player.SetHP(player.GetHP() + (int)(1.0 * player.GetDamage()));
                            special = "You recover " + player.GetDamage() + " HP.\n";
                        }
                        else if (enemy.GetAction().Equals("Holy"))
                        {
                            int recoverHP = (int)(0.8 * player.GetDamage());
                            player.SetHP(player.GetHP() + recoverHP);
                            special = "You recover " + recoverHP + " HP.\n";
                        }
                    }
                }
                else
                {
                    special = player.GetSkill().Effect();
                }
            }
        }

        // Both flags are cleared and one entry, possibly empty, is queued on every call, even when
        // no skill was used.
        player.isUsingSkill = false;
        isReflect = false;
        queue.Enqueue(special);
    }

    override public void CreateSpecialSentence3()
    {
        string special = string.Empty;

        if (enemy.isPoisoned)
        {
            // The call that finds statuTurns at 0 only advances it to 1 with no damage. Counts 1
            // to 3 each deal half the damage stat, truncated (25 gives 12), and at 4 the counter
            // goes back to 0 silently. This method does not clear isPoisoned, so the cycle
            // repeats.
            if (enemy.statuTurns == 0)
            {
                enemy.statuTurns = enemy.statuTurns + 1;
            }
            else
            {
                if (enemy.statuTurns < 4)
                {
                    enemy.SetHP(enemy.GetHP() - (int)(0.5 * player.GetDamage()));
                    enemy.statuTurns = enemy.statuTurns + 1;
                    special = enemy.GetName() + " is poisoned. -" + (int)(0.5 * player.GetDamage()) + " HP.\n";
                }
                else
                {
                    enemy.statuTurns = 0;
                    special = string.Empty;
                }                
            }
        }
        // The reversal notice is appended after any poison text, and the combined entry is queued
        // even when empty.
        if (isRevert)
        {
            special = special + "The relation between basic magic has been changed.\n";
        }
        queue.Enqueue(special);
    }
}
