/*
 * Bat enemy setup and turn logic. Awake fills the inherited stats and finds the tagged player.
 * TakeAction maps two rolls: the first sets this turn's action and the second the previewed next
 * action. SkillEffect then applies the poison skill to that player.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Bat : BasicEnemy
{
    private void Awake()
    {
        enemyName = "Bat";
        skillName = "Poison";
        enemyHP = 30;
        enemyMaxHP = 30;
        exp = 50;
        damage = 20;
        originalDamage = 20;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
    }

    public override void TakeAction()
    {
        isGoingToUseSkill = false;
        TakeRandom(0, 100);
        // Bands for a 0–99 roll: 0–20 gives Alchemy, 21–50 gives Curse as the poison skill, 51–79
        // gives Holy, and 80–99 gives a plain Curse; for example 35 sets isUsingSkill and 85 does
        // not.
        if (random1 <= 20)
        {
            enemyAction = "Alchemy";
        }
        else if (20 < random1 && random1 <= 50)
        {
            isUsingSkill = true;
            enemyAction = "Curse";
        }
        else if (50 < random1 && random1 < 80)
        {
            enemyAction = "Holy";
        }
        else
        {
            enemyAction = "Curse";
        }

        if (random2 <= 20)
        {
            nextAction = "Alchemy";
        }
        else if (20 < random2 && random2 <= 50)
        {
            isGoingToUseSkill = true;
            nextAction = "Curse";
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
        // Poison lands only when the player chose Alchemy or took no action, and only once; a
        // player who is already poisoned gets an empty string.
        if (player.GetPlayerAction().Equals("Alchemy") || player.GetPlayerAction().Equals("No Action"))
        {
            if (!player.isPoisoned)
            {
                player.isPoisoned = true;
                return "You are poisoned." + '\n';
            }
        }
        return "";
    }
}
