/*
 * Applies the rules specific to the Time Keeper fight and shares state with TimeKeeper. TimeKeeper
 * raises isSpeedUp and isStopping, isHit carries a hit on a sped-up target from Damage to the
 * end-of-turn text, and freezeTurn counts the freeze. Damage turns the round result into HP
 * changes, CreateSpecialSentence2 applies the player's skill, and CreateSpecialSentence3 applies
 * poison, Speed Up follow-ups and freeze timing. Win saves rewards and the player's state.
 */
using UnityEngine;

public class TimeKeeperBattle : SpecificBattle
{

    /// <summary>
    /// Set by TimeKeeper when Speed Up takes effect. Cleared when the player lands a win or draw
    /// while it is set, or in the "All" branches of Damage.
    /// </summary>
    public bool isSpeedUp = false;
    /// <summary>
    /// Set by TimeKeeper for Time Freeze. Cleared when the player hinders the freeze or when
    /// CreateSpecialSentence3 ends it.
    /// </summary>
    public bool isStopping = false;
    private bool isHit = false;
    /// <summary>
    /// Freeze counter: it is 0 on the turn the freeze starts, becomes 1 at that end of turn, and
    /// returns to 0 when the freeze ends.
    /// </summary>
    public int freezeTurn = 0;
    public override void Win()
    {
        StopAllCoroutines();
        battleSystem.next.SetActive(false);
        battleSystem.EndBox.SetActive(true);
        battleSystem.EndText.text = EndingBattle();
        battleSystem.EndText.text += "You gain Reset × " + 1;
        // Heal, Prediction, Lucky Draw, Reset and hasReset are set to 1 rather than added to, and
        // the player's current HP and element counts are saved.
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Prediction", 1);
        PlayerPrefs.SetInt("Lucky Draw", 1);
        PlayerPrefs.SetInt("hasReset", 1);
        PlayerPrefs.SetInt("Reset", 1);
        PlayerPrefs.SetInt("HP", player.GetHP());
        PlayerPrefs.SetInt("Alchemy", player.GetAlchemy());
        PlayerPrefs.SetInt("Holy", player.GetHoly());
        PlayerPrefs.SetInt("Curse", player.GetCurse());
    }

    /// <summary>
    /// result 1 hurts only the enemy, 0 hurts both at 80%, and -1 hurts only the player. Any other
    /// value costs the player full enemy damage, except in the Speed Up and enemy-skill paths,
    /// where a player action of "All" takes none.
    /// </summary>
    public override string Damage(int result)
    {
        int damage1;
        int damage2;
        if (!enemy.isUsingSkill)
        {
            // With player damage 50 and enemy damage 30, a draw costs the enemy 40 and the player
            // 24.
            if (!isSpeedUp)
            {
                if (result == 1)
                {
                    damage2 = player.GetDamage();
                    enemy.SetHP(enemy.GetHP() - damage2);
                    return enemy.GetName() + " -" + damage2 + " HP.";
                }
                else if (result == 0)
                {
                    damage1 = (int)(enemy.GetDamage() * 0.8f);
                    player.SetHP(player.GetHP() - damage1);
                    damage2 = (int)(player.GetDamage() * 0.8f);
                    enemy.SetHP(enemy.GetHP() - damage2);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return enemy.GetName() + " -" + damage2 + " HP, You -" + damage1 + " HP.";
                }
                else if (result == -1)
                {
                    damage1 = enemy.GetDamage();
                    player.SetHP(player.GetHP() - damage1);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + damage1 + " HP.";
                }
                else
                {
                    damage1 = enemy.GetDamage();
                    player.SetHP(player.GetHP() - damage1);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + damage1 + " HP.";
                }
            }
            else
            {
                // While Speed Up is active, a win or draw deals 1.5 times damage and ends Speed
                // Up: 50 becomes 75, or 60 on a draw. isHit then adds the critical-hit line at end
                // of turn.
                if (result == 1)
                {
                    damage2 = (int)(player.GetDamage() * 1.5);
                    enemy.SetHP(enemy.GetHP() - damage2);
                    isSpeedUp = false;
                    isHit = true;
                    return enemy.GetName() + " -" + damage2 + " HP.";
                }
                else if (result == 0)
                {
                    damage1 = (int)(enemy.GetDamage() * 0.8f);
                    player.SetHP(player.GetHP() - damage1);
                    damage2 = (int)(player.GetDamage() * 0.8f * 1.5);
                    enemy.SetHP(enemy.GetHP() - damage2);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    isSpeedUp = false;
                    isHit = true;
                    return enemy.GetName() + " -" + damage2 + " HP, You -" + damage1 + " HP.";
                }
                else if (result == -1)
                {
                    damage1 = enemy.GetDamage();
                    player.SetHP(player.GetHP() - damage1);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + damage1 + " HP.";
                }
                else if (player.GetPlayerAction().Equals("All"))
                {
                    isSpeedUp = false;
                    isHit = true;
                    return "You -0 HP.";
                }
                else
                {
                    damage1 = enemy.GetDamage();
                    player.SetHP(player.GetHP() - damage1);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + damage1 + " HP.";
                }
            }
        }
        else
        {
            // On the turn the Time Keeper casts Speed Up, neither side loses HP, whatever the
            // result.
            if (enemy.GetSkillName().Equals("Speed Up"))
            {
                return "Your attack missed the target.";
            }
            else
            {
                if (result == 1)
                {
                    // A win against Time Freeze is also boosted 1.5 times, but it leaves isSpeedUp
                    // as it is.
                    if (enemy.GetSkillName().Equals("Time Freeze"))
                    {
                        damage2 = (int)(player.GetDamage() * 1.5);
                    }
                    else if (isSpeedUp)
                    {
                        damage2 = (int)(player.GetDamage() * 1.5);
                        isSpeedUp = false;
                        isHit = true;
                    }
                    else
                    {
                        damage2 = player.GetDamage();
                    }
                    enemy.SetHP(enemy.GetHP() - damage2);
                    return enemy.GetName() + " -" + damage2 + " HP.";
                }
                else if (result == 0)
                {
                    // Enemy draw damage is truncated on its own: 30 × 0.8 gives 24.
                    damage1 = (int)(enemy.GetDamage() * 0.8f);
                    player.SetHP(player.GetHP() - damage1);
                    if (isSpeedUp)
                    {
                        damage2 = (int)(player.GetDamage() * 0.8f * 1.5);
                        isSpeedUp = false;
                        isHit = true;
                    }
                    else
                    {
                        damage2 = (int)(player.GetDamage() * 0.8f);
                    }
                    
                    enemy.SetHP(enemy.GetHP() - damage2);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return enemy.GetName() + " -" + damage2 + " HP, You -" + damage1 + " HP.";
                }
                else if (result == -1)
                {
                    damage1 = enemy.GetDamage();
                    player.SetHP(player.GetHP() - damage1);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + damage1 + " HP.";
                }
                else if (player.GetPlayerAction().Equals("All"))
                {
                    isSpeedUp = false;
                    isHit = true;
                    return "You -0 HP.\n";
                }
                else
                {
                    damage1 = enemy.GetDamage();
                    player.SetHP(player.GetHP() - damage1);
                    GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                    return "You -" + damage1 + " HP.";
                }
            }
        }  
    }

    public override void CreateSpecialSentence2()
    {
        string sentence2 = string.Empty;
        // The player's skill effect and animation are skipped only when the enemy casts Speed Up
        // this turn; otherwise they run whether or not the enemy uses a skill.
        if (player.isUsingSkill)
        {
            if (enemy.isUsingSkill)
            {
                if (!enemy.GetSkillName().Equals("Speed Up"))
                {
                    sentence2 = player.GetSkill().Effect();
                    player.GetSkill().Animation();
                }
            }
            else
            {
                sentence2 = player.GetSkill().Effect();
                player.GetSkill().Animation();
            }
        }
        // One entry is enqueued every turn, even when it is empty, and the player's skill flag is
        // cleared afterward.
        queue.Enqueue(sentence2);
        player.isUsingSkill = false;
    }
    public override void CreateSpecialSentence3()
    {
        string sentence2 = string.Empty;
        // Poison counter: a statuTurns of 0 becomes 1 without damage. Values 1–3 each deal half
        // the player's damage (50 gives 25) and count up, and 4 resets to 0, so one poisoning
        // deals three ticks.
        if (enemy.isPoisoned)
        {
            if (enemy.statuTurns == 0)
            {
                enemy.statuTurns += 1;
            }
            else if (enemy.statuTurns < 4)
            {
                enemy.SetHP(enemy.GetHP() - (int)(0.5 * player.GetDamage()));
                enemy.statuTurns += 1;
                sentence2 = enemy.GetName() + " is poisoned. -" + (int)(0.5 * player.GetDamage()) + " HP.\n";
            }
            else
            {
                enemy.statuTurns = 0;
                sentence2 = string.Empty;
            }
        }

        string sentence3 = string.Empty;
        // While Speed Up is still active at end of turn, the Time Keeper strikes again for its
        // full damage.
        if (isSpeedUp)
        {
            int followUp = enemy.GetDamage();
            player.SetHP(player.GetHP() - followUp);
            sentence3 = "Time Keeper give you a follow-up at a very high speed. -" + followUp + " HP\n";
        }

        // isHit is consumed here, so the critical-hit line appears only once per hit.
        if (isHit)
        {
            sentence3 += "You hit the fast-moving target critically. Time Keeper's Speed Up Maigc is stopped.";
            isHit = false;
        }

        // With freezeTurn at 0, the first end of turn only counts. The second announces the end of
        // the freeze and clears isStopping.
        if (isStopping)
        {
            if (freezeTurn == 0)
            {
                freezeTurn += 1;
            }
            else if (freezeTurn == 1)
            {
                sentence3 += "Time flows again.\n";
                freezeTurn = 0;
                isStopping = false;
            }
        }
        // Both sentences are enqueued even when empty, so this method always adds two entries.
        queue.Enqueue(sentence2);
        queue.Enqueue(sentence3);
    }
}
