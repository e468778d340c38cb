/*
 * Slime enemy with the Lava skill. Its own TakeRandom chains the rolls so each turn plays the
 * action previewed the turn before. TakeAction maps the rolls to actions. SkillEffect hurts the
 * player when the tagged SpecificBattle reports result 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Slime : BasicEnemy
{
    private void Awake()
    {
        enemyName = "Slime";
        skillName = "Lava";
        enemyHP = 40;
        enemyMaxHP = 40;
        exp = 10;
        damage = 10;
        originalDamage = 10;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
    }

    public override void TakeRandom(int start,int end)
    {
        // random1 holding -1 marks the first turn, and that roll is drawn from 0–49 only. The
        // first action is therefore always Alchemy: plain up to 30 and the skill from 31. Later
        // turns reuse the previous random2.
        if (random1 == -1)
        {
            random1 = UnityEngine.Random.Range(0, 50);
        }
        else
        {
            random1 = random2;
        }
        random2 = UnityEngine.Random.Range(start, end);
    }

    public override void TakeAction()
    {
        isGoingToUseSkill = false;
        TakeRandom(0, 100);
        if (random1 <= 30)
        {
            enemyAction = "Alchemy";
        }
        else if (30 < random1 && random1 <= 50)
        {
            // The skill turn is also an Alchemy action, so 31–50 differs from 0–30 only by setting
            // isUsingSkill.
            isUsingSkill = true;
            enemyAction = "Alchemy";
        }
        else if (50 < random1 && random1 < 80)
        {
            enemyAction = "Holy";
        }
        else
        {
            enemyAction = "Curse";
        }

        if (random2 <= 30)
        {
            nextAction = "Alchemy";
        }
        else if (30 < random2 && random2 <= 50)
        {
            isGoingToUseSkill = true;
            nextAction = "Alchemy";
        }
        else if (50 < random2 && random2 < 80)
        {
            nextAction = "Holy";
        }
        else
        {
            nextAction = "Curse";
        }
    }

    public override string SkillEffect()
    {
        specificBattle = GameObject.FindGameObjectWithTag("SpecificBattle").GetComponent<SpecificBattle>();
        // With result 1 the player loses a flat 10 HP, whatever the damage stats are.
        if (specificBattle.GetResult() == 1)
        {
            player.SetHP(player.GetHP() - 10);
            return "You are hurt by splashed lava. -10 HP." + '\n';
        }
        return "";
    }
}
