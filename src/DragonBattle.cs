/*
 * Dragon fight rules: Damage turns a round result code into HP changes and a log line, scaled by
 * which field the string field holds: Alchemy, Holy, or anything else, handled as Curse. A hit
 * doubles when the attacker's action matches the field, and a set enemy.isUsingSkill bypasses all
 * of that. Each CreateSpecial method enqueues one string per call: the first mirrors field onto
 * the HolyMode and CurseMode objects, the second voids a player skill whose action matches the
 * field, and the third ticks poison and names the strengthened field.
 */
using UnityEngine;
using System;

public class DragonBattle : SpecificBattle
{
    /// <summary>
    /// Shown for the Holy and Curse fields respectively and both hidden for Alchemy;
    /// CreateSpecialSentences1 is the only place in this class that sets them.
    /// </summary>
    public GameObject HolyMode;
    public GameObject CurseMode;
    /// <summary>
    /// Compared with actions by exact, case-sensitive string equality; Damage treats every value
    /// other than "Alchemy" and "Holy" as the Curse field.
    /// </summary>
    public String field = "Alchemy";//to calculate which side the dragon is in.

    public override String Damage(int result)
    {
        int temp;
        // While enemy.isUsingSkill is set, the final else branch ignores both result and field and
        // applies full player damage to the enemy.
        if (!enemy.isUsingSkill)
        {
            // The three field blocks share one shape: result 1 hurts only the enemy, 0 hurts both
            // at 80%, and -1 or any other code hurts only the player; each side's damage doubles
            // when its own action equals the field name.
            if (field.Equals("Alchemy"))
            {
                if (result == 1)
                {
                    if (player.GetPlayerAction().Equals("Alchemy"))
                    {
                        // Example: in the Alchemy field, player damage 7 from an Alchemy action
                        // becomes 14, while any other action deals 7.
                        temp = player.GetDamage() * 2;
                    }
                    else
                    {
                        temp = player.GetDamage();
                    }
                    enemy.SetHP(enemy.GetHP() - temp);
                    return enemy.GetName() + " -" + temp + " HP.";
                }
                else if (result == 0)
                {
                    if (enemy.GetAction().Equals("Alchemy"))
                    {
                        // Doubling comes after the truncating cast: enemy damage 12 gives 9.6, cut
                        // to 9, then 18, not the 19 that doubling before the cast would give.
                        temp = (int)(enemy.GetDamage() * 0.8f) * 2;
                    }
                    else
                    {
                        temp = (int)(enemy.GetDamage() * 0.8f);
                    }
                    player.SetHP(player.GetHP() - temp);
                    int temp2;
                    if (player.GetPlayerAction().Equals("Alchemy"))
                    {
                        temp2 = (int)(player.GetDamage() * 0.8f) * 2;
                    }
                    else
                    {
                        temp2 = (int)(player.GetDamage() * 0.8f);
                    }
                    enemy.SetHP(enemy.GetHP() - temp2);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return enemy.GetName() + " -" + temp2 + " HP, You -" + temp + " HP.";
                }
                else if (result == -1)
                {
                    if (enemy.GetAction().Equals("Alchemy"))
                    {
                        temp = enemy.GetDamage() * 2;
                    }
                    else
                    {
                        temp = enemy.GetDamage();
                    }
                    player.SetHP(player.GetHP() - temp);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + temp + " HP.";
                }
                else
                {
                    // Any code other than 1, 0 or -1 lands here and is handled exactly like -1.
                    if (enemy.GetAction().Equals("Alchemy"))
                    {
                        temp = enemy.GetDamage() * 2;
                    }
                    else
                    {
                        temp = enemy.GetDamage();
                    }
                    player.SetHP(player.GetHP() - temp);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + temp + " HP.";
                }
            }
            else if (field.Equals("Holy"))
            {
                if (result == 1)
                {
                    if (player.GetPlayerAction().Equals("Holy"))
                    {
                        temp = player.GetDamage() * 2;
                    }
                    else
                    {
                        temp = player.GetDamage();
                    }
                    enemy.SetHP(enemy.GetHP() - temp);
                    return enemy.GetName() + " -" + temp + " HP.";
                }
                else if (result == 0)
                {
                    if (enemy.GetAction().Equals("Holy"))
                    {
                        temp = (int)(enemy.GetDamage() * 0.8f) * 2;
                    }
                    else
                    {
                        temp = (int)(enemy.GetDamage() * 0.8f);
                    }
                    player.SetHP(player.GetHP() - temp);
                    int temp2;
                    if (player.GetPlayerAction().Equals("Holy"))
                    {
                        temp2 = (int)(player.GetDamage() * 0.8f) * 2;
                    }
                    else
                    {
                        temp2 = (int)(player.GetDamage() * 0.8f);
                    }
                    enemy.SetHP(enemy.GetHP() - temp2);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return enemy.GetName() + " -" + temp2 + " HP, You -" + temp + " HP.";
                }
                else if (result == -1)
                {
                    if (enemy.GetAction().Equals("Holy"))
                    {
                        temp = enemy.GetDamage() * 2;
                    }
                    else
                    {
                        temp = enemy.GetDamage();
                    }
                    player.SetHP(player.GetHP() - temp);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + temp + " HP.";
                }
                else
                {
                    if (enemy.GetAction().Equals("Holy"))
                    {
                        temp = enemy.GetDamage() * 2;
                    }
                    else
                    {
                        temp = enemy.GetDamage();
                    }
                    player.SetHP(player.GetHP() - temp);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + temp + " HP.";
                }
            }
            else
            {
                // Runs on each Damage call in this field before any result branch, so it happens
                // even on rounds where the enemy takes no damage.
                enemy.DamageRecover();
                if (result == 1)
                {
                    if (player.GetPlayerAction().Equals("Curse"))
                    {
                        temp = player.GetDamage() * 2;
                    }
                    else
                    {
                        temp = player.GetDamage();
                    }
                    enemy.SetHP(enemy.GetHP() - temp);
                    return enemy.GetName() + " -" + temp + " HP.";
                }
                else if (result == 0)
                {
                    if (enemy.GetAction().Equals("Curse"))
                    {
                        temp = (int)(enemy.GetDamage() * 0.8f) * 2;
                    }
                    else
                    {
                        temp = (int)(enemy.GetDamage() * 0.8f);
                    }
                    player.SetHP(player.GetHP() - temp);
                    int temp2;
                    if (player.GetPlayerAction().Equals("Curse"))
                    {
                        temp2 = (int)(player.GetDamage() * 0.8f) * 2;
                    }
                    else
                    {
                        temp2 = (int)(player.GetDamage() * 0.8f);
                    }
                    enemy.SetHP(enemy.GetHP() - temp2);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return enemy.GetName() + " -" + temp2 + " HP, You -" + temp + " HP.";
                }
                else if (result == -1)
                {
                    if (enemy.GetAction().Equals("Curse"))
                    {
                        temp = enemy.GetDamage() * 2;
                    }
                    else
                    {
                        temp = enemy.GetDamage();
                    }
                    player.SetHP(player.GetHP() - temp);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + temp + " HP.";
                }
                else
                {
                    if (enemy.GetAction().Equals("Curse"))
                    {
                        temp = enemy.GetDamage() * 2;
                    }
                    else
                    {
                        temp = enemy.GetDamage();
                    }
                    player.SetHP(player.GetHP() - temp);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + temp + " HP.";
                }
            }
        }
        else
        {
            // Unscaled player damage with no field doubling; the result code passed in is not used
            // on this path.
            temp = player.GetDamage();
            enemy.SetHP(enemy.GetHP() - temp);
            return enemy.GetName() + " is transforming. It cannot defend your attack. -" + temp + " HP.";
        }
    }

    public override void CreateSpecialSentences1()
    {
        String temps1 = String.Empty;
        // Field visuals change only on calls where enemy.isUsingSkill is set; otherwise an empty
        // string is enqueued and both objects stay as they were.
        if (enemy.isUsingSkill)
        {
            temps1 = enemy.SkillEffect();
            // Only the three exact names match; any other field value leaves both objects
            // unchanged, while Damage handles such a value as Curse.
            switch (field)
            {
                case "Alchemy":
                    HolyMode.SetActive(false);
                    CurseMode.SetActive(false);
                    break;
                case "Holy":
                    HolyMode.SetActive(true);
                    CurseMode.SetActive(false);
                    break;
                case "Curse":
                    HolyMode.SetActive(false);
                    CurseMode.SetActive(true);
                    break;
            }
        }
        queue.Enqueue(temps1);
        // Cleared after enqueueing, which also sends later Damage calls back to the field rules
        // until the flag is set again.
        enemy.isUsingSkill = false;
    }

    public override void CreateSpecialSentence2()
    {
        String temps2 = String.Empty;
        if (player.isUsingSkill)
        {
            // A skill whose action name equals the current field gets only the no-effect text;
            // Effect() is not called then, while Animation() still runs in both cases.
            if (player.GetPlayerAction().Equals(field))
            {
                temps2 = "The skill has no effect in this field.\n";
            }
            else
            {
                temps2 = player.GetSkill().Effect();
            }
            player.GetSkill().Animation();
        }
        queue.Enqueue(temps2);
        player.isUsingSkill = false;
    }

    public override void CreateSpecialSentence3()
    {
        String temps3 = String.Empty;
        // statuTurns drives a poison cycle: 0 moves to 1 with no damage, 1 to 3 each deal half the
        // player's damage and count up, and 4 or more resets to 0 with no text. Nothing here
        // clears isPoisoned, so the cycle starts over on later calls.
        if (enemy.isPoisoned)
        {
            if (enemy.statuTurns == 0)
            {
                enemy.statuTurns++;
            }
            else if (enemy.statuTurns < 4)
            {
                // Example: player damage 15 gives 0.5 * 15 = 7.5, truncated to 7 HP lost by the
                // enemy.
                enemy.SetHP(enemy.GetHP() - (int)(0.5 * player.GetDamage()));
                enemy.statuTurns++;
                temps3 = enemy.GetName() + " is poisoned. -" + (int)(0.5 * player.GetDamage()) + " HP.\n";
            }
            else
            {
                enemy.statuTurns = 0;
                temps3 = String.Empty;
            }
        }
        // Appended whether or not the poison block produced text, so each call enqueues at least
        // this field line.
        String temp = field + " Magic is strengthen by the field.\n";
        temps3 += temp;
        queue.Enqueue(temps3);
    }
}
