/*
 * Defines the Rabbit enemy's stats, its random choice of action for each turn with one action
 * queued ahead, and its healing skill, whose size depends on the player's action.
 */
using UnityEngine;

public class Rabbit : BasicEnemy
{
    void Awake()
    {
        enemyName = "Rabbit";
        skillName = "Absorb";
        enemyHP = 60;
        enemyMaxHP = 60;
        exp = 70;
        damage = 30;
        originalDamage = 30;
    }

    public override void TakeAction()
    {
        // random1 chooses this turn's action only on the first call, when nothing is queued;
        // random2 always chooses the next queued action. Both use the same bands: up to 20
        // Alchemy, above 20 to 50 Holy with the skill, above 50 and below 75 plain Holy, the rest
        // Curse.
        TakeRandom(0, 100);

        if (nextAction != null)
        {
            enemyAction = nextAction;
            if(isGoingToUseSkill)
            {
                isUsingSkill = true;
            }
        }
        else if (random1 <= 20)
        {
            enemyAction = "Alchemy";
        }
        else if(20 < random1 && random1 <= 50)
        {
            isUsingSkill = true;
            enemyAction = "Holy";
        }
        else if(50 < random1 && random1 < 75)
        {
            enemyAction = "Holy";
        }
        else
        {
            enemyAction = "Curse";
        }
        // The flag was already read above; only a random2 roll in the 20 to 50 band sets it again.
        isGoingToUseSkill = false;

        if (random2 <= 20)
        {
            nextAction = "Alchemy";
        }
        else if (20 < random2 && random2 <= 50)
        {
            isGoingToUseSkill = true;
            nextAction = "Holy";
        }
        else if (50 < random2 && random2 < 75)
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
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
        if (player.GetPlayerAction().Equals("Curse") || player.GetPlayerAction().Equals("No Action"))
        {
            // With damage 30, Curse or No Action heals (int)15.0 = 15 HP and Holy heals (int)12.0
            // = 12 HP, each clamped to max HP.
            SetHP(GetHP() + (int)(0.5 * damage));
            if (GetHP() > GetMaxHP())
            {
                SetHP(GetMaxHP());
            }
            return "Rabbit recover " + (int)(0.5 * damage) + " HP.\n";
        }
        else if (player.GetPlayerAction().Equals("Holy"))
        {
            SetHP(GetHP() + (int)(0.4 * damage));
            if (GetHP() > GetMaxHP())
            {
                SetHP(GetMaxHP());
            }
            return "Rabbit recovers " + (int)(0.4 * damage) + " HP.\n";
        }
        return string.Empty;
    }
}
