/*
 * Drives the final boss of the last battle: Awake fixes its stats, TakeAction picks what the
 * wizard does this round and plans the next one, and SkillEffect applies the named skill and
 * returns the text to show. TakeAction keeps a one-round lookahead in nextAction, nextSkill and
 * isGoingToUseSkill, so the choice rolled on one call is only played on the following call. Both
 * methods look up the LastBattle component by tag and share its Life Field and Death Field flags
 * and counters. Both also read and write the player's special-attack flags and magic values in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvilWizard : BasicEnemy
{
   
    /// <summary>
    /// Skill rolled on the previous TakeAction call; it only becomes skillName when that same roll
    /// also set isGoingToUseSkill.
    /// </summary>
    private string nextSkill = string.Empty;
    /// <summary>
    /// Current and max HP both start at 220, and damage equals originalDamage at 50. The player is
    /// found by the Player tag here so that SkillEffect's Galeforce can lower its HP.
    /// </summary>
    void Awake()
    {
        enemyName = "Evil Wizard";
        enemyHP = 220;
        enemyMaxHP = 220;
        exp = 0;
        damage = 50;
        originalDamage = 50;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>(); 
    }

    public override void TakeAction()
    {
        // Every call sets all fourteen special-attack flags back to 1, which undoes the single
        // flag a Silence cleared in SkillEffect, so each silence lasts only until the wizard's
        // next action.
        PlayerPrefs.SetInt("hasHeal", 1);
        PlayerPrefs.SetInt("hasLava", 1);
        PlayerPrefs.SetInt("hasPrediction", 1);
        PlayerPrefs.SetInt("hasShield", 1);
        PlayerPrefs.SetInt("hasPoison", 1);
        PlayerPrefs.SetInt("hasTransform", 1);
        PlayerPrefs.SetInt("hasLucky Draw", 1);
        PlayerPrefs.SetInt("hasDouble Punch", 1);
        PlayerPrefs.SetInt("hasAbsorb", 1);
        PlayerPrefs.SetInt("hasReflection", 1);
        PlayerPrefs.SetInt("hasBrave Lance", 1);
        PlayerPrefs.SetInt("hasSoul Attack", 1);
        PlayerPrefs.SetInt("hasBacktrack", 1);
        PlayerPrefs.SetInt("hasReset", 1);
        // Both components are looked up by tag on every call rather than kept in fields.
        BasicBattleSystem battleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        LastBattle specificBattle = GameObject.FindGameObjectWithTag("LastBattle").GetComponent<LastBattle>();
        // Turns 1 and 10 are scripted and ignore any planned move: turn 1 casts Last Spell with
        // action All, and turn 10 casts The End with action None.
        if (battleSystem.turn == 1)
        {
            isUsingSkill = true;
            enemyAction = "All";
            skillName = "Last Spell";
        }
        else if(battleSystem.turn == 10)
        {
            isUsingSkill = true;
            enemyAction = "None";
            skillName = "The End";
        }
        else
        {
            // On every other turn the action and skill rolled on the previous call are played now.
            // For Life Field and Death Field the matching LastBattle counter is set to 2, which in
            // CreateSpecialSentence3 gives two rounds of effect before the field ends.
            enemyAction = nextAction;
            if (isGoingToUseSkill)
            {
                skillName = nextSkill;
                isUsingSkill = true;
                if(skillName.Equals("Life Field"))
                {
                    specificBattle.isLifeBreathing = true;
                    specificBattle.lifeTurn = 2;
                }
                else if(skillName.Equals("Death Field"))
                {
                    specificBattle.isDeathBreathing = true;
                    specificBattle.deathTurn = 2;
                }
            }
        }

        // TakeRandom(1, 100) is called and the bands below test random2 to plan the next call;
        // isGoingToUseSkill is then cleared so the plain-action bands leave no skill pending.
        TakeRandom(1, 100);
        isGoingToUseSkill = false;
        // Bands, checked in order: up to 10 plans Holy, 11 to 20 Curse, and 21 to 29 Alchemy, all
        // as plain actions. 31 to 49 and 51 to 64 plan a field skill, 66 to 89 plan Galeforce, and
        // any value matched by none of these falls to the final Silence branch. For example, a
        // roll of 40 plans Life Field, or Silence if Life Field is already active.
        if (random2 <= 10)
        {
            nextAction = "Holy";
        }
        else if (10 < random2 && random2 <= 20)
        {
            nextAction = "Curse";
        }
        else if (20 < random2 && random2 < 30)
        {
            nextAction = "Alchemy";
        }
        else if( 30 < random2 && random2 < 50)
        {
            if(specificBattle.isLifeBreathing)
            {
                isGoingToUseSkill = true;
                nextAction = "All";
                nextSkill = "Silence";
            }
            else
            {
                isGoingToUseSkill = true;
                nextAction = "Holy";
                nextSkill = "Life Field";
            }
        }
        else if (50 < random2 && random2 < 65)
        {
            // While Death Field is active the roll plans Galeforce instead of recasting it;
            // otherwise it plans Death Field with the Curse action.
            if (specificBattle.isDeathBreathing)
            {
                isGoingToUseSkill = true;
                nextAction = "Alchemy";
                nextSkill = "Galeforce";
            }
            else
            {
                isGoingToUseSkill = true;
                nextAction = "Curse";
                nextSkill = "Death Field";
            }
        }
        else if (65 < random2 && random2 < 90)
        {
            isGoingToUseSkill = true;
            nextAction = "Alchemy";
            nextSkill = "Galeforce";
        }
        else
        {
            isGoingToUseSkill = true;
            nextAction = "All";
            nextSkill = "Silence";
        }
    }

    /// <summary>
    /// Uses the skillName set by TakeAction and returns the battle text for it, with empty text for
    /// the two fields and for any name not handled here.
    /// </summary>
    public override string SkillEffect()
    {
        LastBattle specificBattle = GameObject.FindGameObjectWithTag("LastBattle").GetComponent<LastBattle>();
        if (skillName.Equals("Life Field"))
        {
            specificBattle.isLifeBreathing = true;
            return string.Empty;
        }
        else if (skillName.Equals("Death Field"))
        {
            specificBattle.isDeathBreathing = true;
            return string.Empty;
        }
        else if(skillName.Equals("Galeforce"))
        {
            // When Alchemy, Holy and Curse are all 0 in PlayerPrefs there is no mana left to take,
            // so Galeforce costs the player 50 HP instead.
            if(PlayerPrefs.GetInt("Alchemy") == 0 && PlayerPrefs.GetInt("Holy") == 0 && PlayerPrefs.GetInt("Curse") == 0)
            {
                PlayerPrefs.SetInt("Alchemy", 0);
                player.SetHP(player.GetHP() - 50);
                return "Your Mana Stone is drained of Mana. You are blown by the follow-up attack directly. -50 HP\n";
            }
            // Otherwise each value drops by 10 and is clamped at 0; for example, Alchemy 4, Holy
            // 12 and Curse 0 become 0, 2 and 0.
            PlayerPrefs.SetInt("Alchemy", PlayerPrefs.GetInt("Alchemy") - 10);
            if (PlayerPrefs.GetInt("Alchemy") < 0)
            {
                PlayerPrefs.SetInt("Alchemy", 0);
            }
            PlayerPrefs.SetInt("Holy", PlayerPrefs.GetInt("Holy") - 10);
            if (PlayerPrefs.GetInt("Holy") < 0)
            {
                PlayerPrefs.SetInt("Holy", 0);
            }
            PlayerPrefs.SetInt("Curse", PlayerPrefs.GetInt("Curse") - 10);
            if (PlayerPrefs.GetInt("Curse") < 0)
            {
                PlayerPrefs.SetInt("Curse", 0);
            }
            return "The follow-up attack hits your Mana Stone. Mana is absorbed. All Magic -10\n";
        }
        else if(skillName.Equals("Silence"))
        {
            // The int overload of Random.Range excludes its upper bound, so num is 1 to 14, one
            // value per special-attack flag; the flag set to 0 here is restored by the next
            // TakeAction.
            int num = Random.Range(1, 15);
            if(num == 1)
            {
                PlayerPrefs.SetInt("hasHeal", 0);
            }
            else if (num == 2)
            {
                PlayerPrefs.SetInt("hasLava", 0);
            }
            else if (num == 3)
            {
                PlayerPrefs.SetInt("hasShield", 0);
            }
            else if (num == 4)
            {
                PlayerPrefs.SetInt("hasPrediction", 0);
            }
            else if (num == 5)
            {
                PlayerPrefs.SetInt("hasPoison", 0);
            }
            else if (num == 6)
            {
                PlayerPrefs.SetInt("hasTransform", 0);
            }
            else if (num == 7)
            {
                PlayerPrefs.SetInt("hasLucky Draw", 0);
            }
            else if (num == 8)
            {
                PlayerPrefs.SetInt("hasDouble Punch", 0);
            }
            else if (num == 9)
            {
                PlayerPrefs.SetInt("hasAbsorb", 0);
            }
            else if (num == 10)
            {
                PlayerPrefs.SetInt("hasReflection", 0);
            }
            else if (num == 11)
            {
                PlayerPrefs.SetInt("hasBrave Lance", 0);
            }
            else if (num == 12)
            {
                PlayerPrefs.SetInt("hasSoul Attack", 0);
            }
            else if (num == 13)
            {
                PlayerPrefs.SetInt("hasBacktrack", 0);
            }
            else
            {
                // Only num 14 reaches this branch.
                PlayerPrefs.SetInt("hasReset", 0);
            }
            return "Evil Wizard silences one of your special attacks for one turn.\n";
        }
        else if (skillName.Equals("Last Spell"))
        {
            return "Magic Circle is gleaming. The Evil Wizard finished the final part of Last Spell.\n";
        }
        else if (skillName.Equals("The End"))
        {
            return "This is the end. The ritual is completed.";
        }

        return string.Empty;
    }
}
