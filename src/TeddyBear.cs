/*
 * Defines the Teddy Bear enemy's stats, its weighted random actions with one action queued ahead,
 * and a skill that punishes a player who also chose Alchemy. The player is looked up once in Awake
 * and reused by SkillEffect.
 */
using UnityEngine;

public class TeddyBear : BasicEnemy
{
    void Awake()
    {
        enemyName = "Teddy Bear";
        skillName = "Double Punch";
        enemyHP = 70;
        enemyMaxHP = 70;
        exp = 60;
        damage = 30;
        originalDamage = 30;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
    }

    public override void TakeAction()
    {
        // random1 decides only the first call's action; random2 always sets the queued one. Bands:
        // up to 30 Alchemy, above 30 to 50 Alchemy with the skill, above 50 and below 75 Holy, and
        // the rest Curse.
        TakeRandom(0, 100);

        if(nextAction != null)
        {
            enemyAction = nextAction;
            if (isGoingToUseSkill)
            {
                isUsingSkill = true;
            }
        }
        else if(random1 <= 30)
        {
            enemyAction = "Alchemy";
        }
        else if(30 < random1 && random1 <= 50)
        {
            isUsingSkill = true;
            enemyAction = "Alchemy";
        }
        else if(50 < random1 && random1 < 75)
        {
            enemyAction = "Holy";
        }
        else
        {
            enemyAction = "Curse";
        }
        isGoingToUseSkill = false;

        if(random2 <= 30)
        {
            nextAction = "Alchemy";
        }
        else if(30 < random2 && random2 <= 50)
        {
            isGoingToUseSkill = true;
            nextAction = "Alchemy";
        }
        else if(50 < random2 && random2 < 75)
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
        if (player.GetPlayerAction().Equals("Alchemy"))
        {
            // A fixed 15 HP loss, not scaled by damage.
            player.SetHP(player.GetHP() - 15);
            return "You are hit by the second follow-up punch. -15 HP.\n";
        }
        
        return string.Empty;
    }
}
