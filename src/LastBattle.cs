/*
 * Runs the rules special to the final battle: the win screen, the paced battle text for each
 * round, how an exchange result turns into damage, and the end-of-round poison, Life Field and
 * Death Field effects. EvilWizard sets the field flags and counters. Damage marks isHit whenever
 * the wizard loses HP, and CreateSpecialSentence3 reads and then clears it, so hitting the wizard
 * ends any active field. End-of-round lines are added to the inherited queue and typed by
 * TypeSentences.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class LastBattle : SpecificBattle
{
    /// <summary>
    /// Set by EvilWizard when it casts Life Field or Death Field; each stays true until a hit or
    /// its counter ends it.
    /// </summary>
    public bool isLifeBreathing = false;
    public bool isDeathBreathing = false;
    /// <summary>
    /// True once the wizard has lost HP through Damage; cleared at the end of
    /// CreateSpecialSentence3.
    /// </summary>
    public bool isHit = false;
    public bool weakenLife = false;
    public bool weakenDeath = false;
    /// <summary>
    /// Rounds of effect left for each field; EvilWizard sets them to 2 when it casts the field.
    /// </summary>
    public int lifeTurn = 0;
    public int deathTurn = 0;

    /// <summary>
    /// Stops the round's text coroutines, shows the end box, and writes the rewards and the
    /// player's final HP and magic values to PlayerPrefs. It grants Heal, Prediction and Lucky Draw
    /// a count of 1 and sets the flag named has plus the wizard's current skill name.
    /// </summary>
    public override void Win()
    {
        StopAllCoroutines();
        battleSystem.next.SetActive(false);
        battleSystem.EndBox.SetActive(true);
        battleSystem.EndText.text = "You win the last battle.\n" +
            "You stop the plan of the Evil Wizard.\n";
       
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Prediction", 1);
        PlayerPrefs.SetInt("Lucky Draw", 1);
        PlayerPrefs.SetInt("has" + enemy.GetSkillName(), 1);
        PlayerPrefs.SetInt("HP", player.GetHP());
        PlayerPrefs.SetInt("Alchemy", player.GetAlchemy());
        PlayerPrefs.SetInt("Holy", player.GetHoly());
        PlayerPrefs.SetInt("Curse", player.GetCurse());

    }
    
    /// <summary>
    /// Each StartCoroutine(TypeSentences()) returns at once, so the fixed waits between batches are
    /// what space the text out. An extra 0.9 seconds is added when the player's skill is
    /// Prediction, Lucky Draw or Backtrack, and the next button is turned on as soon as the last
    /// batch starts typing.
    /// </summary>
    public override IEnumerator BattleDescreption()
    {
        battleSystem.battleText.text = string.Empty;
        CreateNormalSentences();
        yield return new WaitForSeconds(2.2f);
        StartCoroutine(TypeSentences());
        yield return new WaitForSeconds(1.6f);
        CreateSpecialSentences1();
        StartCoroutine(TypeSentences());
        // In the round the Evil Wizard plays The End (turn 10), the battle is lost once the opening
        // sentences are typed, whatever HP either side has.
        if (enemy.GetSkillName().Equals("The End"))
            Lose();
        yield return new WaitForSeconds(.6f);
        CreateSpecialSentence2();
        if(player.GetSkill() != null)
        {
            if (player.GetSkill().GetName().Equals("Prediction") || player.GetSkill().GetName().Equals("Lucky Draw") || player.GetSkill().GetName().Equals("Backtrack"))
            {
                yield return new WaitForSeconds(0.9f);
            }
        }
        StartCoroutine(TypeSentences());
        yield return new WaitForSeconds(0.2f);
        CreateSpecialSentence3();
        StartCoroutine(TypeSentences());
        battleSystem.next.SetActive(true);
    }

    /// <summary>
    /// The wizard's action is checked before result: All silences the attack with no damage to
    /// either side, and None lets the full player damage through whatever result is.
    /// </summary>
    public override string Damage(int result)
    {
        if (enemy.GetAction().Equals("All"))
        {
            return "Your attack is silenced.";
        }
        else if (enemy.GetAction().Equals("None"))
        {
            enemy.SetHP(enemy.GetHP() - player.GetDamage());
            isHit = true;
            return "Evil Wizard didn't defend your attack. -" + player.GetDamage() + " HP.";
        }
        
        // With result 1 only the wizard takes damage, equal to the player's full damage.
        if (result == 1)
        {
            int damage = player.GetDamage();
            enemy.SetHP(enemy.GetHP() - damage);
            isHit = true;
            return enemy.GetName() + " -" + damage + " HP.";
        }
        else if(result == 0)
        {
            // A result of 0 costs each side 80 percent of the other's damage, truncated: with the
            // wizard's damage of 50 the player loses 40, and a player damage of 25 takes 20 from
            // the wizard.
            int d1 = (int)(enemy.GetDamage() * .8f);
            player.SetHP(player.GetHP() - d1);
            int d2 = (int)(player.GetDamage() * .8f);
            enemy.SetHP(enemy.GetHP() - d2);
            isHit = true;
            GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            return enemy.GetName() + " -" + d2 + " HP, You -" + d1 + " HP.";

        }
        else if (result == -1)
        {
            // Result -1, and any other value below, costs the player the wizard's full damage and
            // plays the HP bar animation.
            int damage = enemy.GetDamage();
            player.SetHP(player.GetHP() - damage);
            GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            return "You -" + damage + " HP.";
        }
        int damage2 = enemy.GetDamage();
        player.SetHP(player.GetHP() - damage2);
        GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
        return "You -" + damage2 + " HP.";

    }
    /// <summary>
    /// Builds three end-of-round lines, for poison, Life Field and Death Field, and queues them in
    /// that order even when they are empty.
    /// </summary>
    public override void CreateSpecialSentence3()
    {
        string poison = string.Empty;
        if (enemy.isPoisoned)
        {
            // Poison ticks on a four-step counter: the first round only advances it, the next
            // three each take half the player's damage, truncated, so 25 damage gives 12, and the
            // fourth resets the counter to 0 with no message.
            if (enemy.statuTurns == 0)
            {
                enemy.statuTurns++;
            }
            else if (enemy.statuTurns < 4)
            {
                enemy.SetHP(enemy.GetHP() - (int)(.5 * player.GetDamage()));
                enemy.statuTurns++;
                poison = enemy.GetName() + " is poisoned. -" + (int)(.5 * player.GetDamage()) + " HP.\n";
            }
            else
            {
                enemy.statuTurns = 0;
                poison = string.Empty;
            }
        }
        string life = string.Empty;
        if (isLifeBreathing)
        {
            // A hit this round ends the field before its counter is checked. Otherwise it heals 30
            // capped at max HP, so 200 of 220 becomes 220; after two healing rounds lifeTurn is 0,
            // and the next round ends the field.
            if (isHit)
            {
                isLifeBreathing = false;
                life += "Your attack hindered the Life Field.\n";
            }
            else if(lifeTurn == 0)
            {
                isLifeBreathing = false;
                life += "Life Field stopped lasting.\n";
            }
            else
            {
                enemy.SetHP(enemy.GetHP() + 30);
                if (enemy.GetHP() > enemy.GetMaxHP())
                    enemy.SetHP(enemy.GetMaxHP());
                lifeTurn--;
                life += "Evil Wizard is healing by Life Field. + 30HP\n";
            }
        }
        string death = string.Empty;
        if (isDeathBreathing)
        {
            if (isHit)
            {
                isDeathBreathing = false;
                death += "Your attack hindered the Death Field.\n";
            }
            else if (deathTurn == 0)
            {
                isDeathBreathing = false;
                death += "Death Field stopped lasting.\n";
            }
            else
            {
                // Death Field takes 30 HP from the player with no floor in this method.
                player.SetHP(player.GetHP() - 30);
                deathTurn--;
                death += "You are hurted by Death Field. -30 HP\n";
            }
        }
        // The turn 5 warning rides on the Death Field line, so it is queued even when no field is
        // active.
        if(battleSystem.turn == 5)
        {
            death += "The ritual is going to be completed.\n";
        }
        // Cleared here so that a hit counts only against the fields in this one call.
        isHit = false;
        queue.Enqueue(poison);
        queue.Enqueue(life);
        queue.Enqueue(death);
    }
}
