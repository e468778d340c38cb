/*
 * Skeleton enemy whose skill is a shield. TakeAction most often picks a Curse that raises the
 * shield. SkillEffect counts the player's Curse or Alchemy actions against the shield and sets
 * isBroken on the second one. SkeletonBattle reads isUsingSkill and isBroken to scale damage.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Skeleton : BasicEnemy
{
    /// <summary>
    /// isBroken is read by SkeletonBattle; hit counts shield hits from 0 to 2.
    /// </summary>
    public bool isBroken;
    private int hit;

    private void Awake()
    {
        enemyName = "Skeleton";
        skillName = "Shield";
        // A Point3Choice of 1 in PlayerPrefs starts the Skeleton at 40 of its 60 max HP.
        if (PlayerPrefs.GetInt("Point3Choice") == 1)
        {
            enemyHP = 40;
        }
        else
        {
            enemyHP = 60;
        }
        enemyMaxHP = 60;
        exp = 30;
        damage = 15;
        originalDamage = 15;
        hit = 0;
        isBroken = false;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
    }

    public override void TakeAction()
    {
        isGoingToUseSkill = false;
        TakeRandom(0, 100);
        if (random1 <= 20)
        {
            enemyAction = "Alchemy";
        }
        else if (20 < random1 && random1 <= 90)
        {
            isUsingSkill = true;
            enemyAction = "Curse";
        }
        else if (90 < random1 && random1 < 95)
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
        else if (20 < random2 && random2 <= 90)
        {
            isGoingToUseSkill = true;
            nextAction = "Curse";
        }
        else if (90 < random2 && random2 < 95)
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
        // A Holy player action leaves hit unchanged; once hit reaches 2, every later call returns
        // an empty string and the shield stays broken.
        if(hit == 0 && player.GetPlayerAction().Equals("Curse"))
        {
            hit++;
            return "The shield is corroded." + '\n';
        }
        else if(hit == 0 && player.GetPlayerAction().Equals("Alchemy"))
        {
            hit++;
            return "The shield is worn." + '\n';
        }
        else if(hit == 1 && player.GetPlayerAction().Equals("Curse"))
        {
            hit++;
            isBroken = true;
            return "The shield is corroded. It is broken." + '\n';
        }
        else if(hit == 1 && player.GetPlayerAction().Equals("Alchemy"))
        {
            hit++;
            isBroken = true;
            return "The shield is worn." + "It is broken." + '\n';
        }
        return "";
    }
}
