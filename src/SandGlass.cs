/*
 * Enemy whose Awake sets fixed stats and whose TakeAction plans this turn's and next turn's action
 * from two rolls. Its Backtrack skill restores full HP unless the player's action blocks it.
 */
using UnityEngine;

public class SandGlass : BasicEnemy
{
    private void Awake()
    {
        enemyName = "Sandglass";
        skillName = "Backtrack";
        enemyHP = 80;
        enemyMaxHP = 80;
        exp = 60;
        damage = 35;
        originalDamage = 35;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
    }
    public override void TakeAction()
    {
        TakeRandom(0, 100);
        if (nextAction != null)
        {
            enemyAction = nextAction;
            if (isGoingToUseSkill)
            {
                isUsingSkill = true;

            }
        }
        else if (random1 <= 20)
        {
            enemyAction = "Alchemy";
        }
        else if (20 < random1 && random1 <= 80)
        {
            isUsingSkill = true;
            enemyAction = "Holy";

        }
        else if (80 < random1 && random1 < 90)
        {
            enemyAction = "Holy";
        }
        else
        {
            enemyAction = "Curse";
        }
        // The flag is cleared first, so only a random2 in 21–80 marks the next Holy as a skill
        // use.
        isGoingToUseSkill = false;

        if (random2 <= 20)
        {
            nextAction = "Alchemy";
        }
        else if (20 < random2 && random2 <= 80)
        {
            isGoingToUseSkill = true;
            nextAction = "Holy";
        }
        else if (80 < random2 && random2 < 90)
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
        // A player action of Curse, No Action or Holy lets the heal through. Any other action gets
        // the "stopped" message and leaves HP unchanged.
        if (player.GetPlayerAction().Equals("Curse") || player.GetPlayerAction().Equals("No Action") || player.GetPlayerAction().Equals("Holy"))
        {
            SetHP(GetMaxHP());
            return "Sandglass's health returns to its original state.\n";
        }
        else
        {
            return "You stopped the Backtrack.\n";
        }
    }
}
