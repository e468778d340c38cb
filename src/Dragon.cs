/*
 * Dragon enemy whose action odds depend on the current field held by the tagged DragonBattle
 * object. The action matching the field is the most likely, and the skill, shown as action "None",
 * changes that field. After the first turn TakeAction reuses the stored nextAction, so each
 * preview it writes is what actually happens next turn. SkillEffect then moves the field to one of
 * the other two values, which reshapes the odds of later turns.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Dragon : BasicEnemy
{
    private void Awake()
    {
        enemyName = "Dragon";
        skillName = "Transform";
        enemyHP = 100;
        enemyMaxHP = 100;
        exp = 100;
        damage = 30;
        originalDamage = 30;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
    }

    public override void TakeAction()
    {
        isGoingToUseSkill = false;
        TakeRandom(0, 100);
        // The field is read fresh each turn because SkillEffect may have changed it since the last
        // call.
        DragonBattle dragonBattle = GameObject.FindGameObjectWithTag("DragonBattle").GetComponent<DragonBattle>();
        if (dragonBattle.field.Equals("Alchemy"))
        {
            // Once an earlier turn has filled nextAction, random1 is ignored and the stored
            // preview is played; isUsingSkill is set here only for "None", since only that value
            // stands for the skill.
            if (nextAction != null)
            {
                enemyAction = nextAction;
                if (enemyAction.Equals("None"))
                {
                    isUsingSkill = true;
                }
            }
            else if (random1 <= 30)
            {
                enemyAction = "Alchemy";
            }
            else if (30 < random1 && random1 <= 70)
            {
                isUsingSkill = true;
                enemyAction = "None";
            }
            else if (70 < random1 && random1 < 85)
            {
                enemyAction = "Holy";
            }
            else
            {
                enemyAction = "Curse";
            }

            // random2 is rolled against the same bands on every turn to set the preview, and
            // isGoingToUseSkill tells Prediction that a previewed "None" is the skill.
            if (random2 <= 30)
            {
                nextAction = "Alchemy";
            }
            else if (30 < random2 && random2 <= 70)
            {
                isGoingToUseSkill = true;
                nextAction = "None";
            }
            else if (70 < random2 && random2 < 85)
            {
                nextAction = "Holy";
            }
            else
            {
                nextAction = "Curse";
            }
        }
        else if (dragonBattle.field.Equals("Holy"))
        {
            if (nextAction != null)
            {
                enemyAction = nextAction;
                if (enemyAction.Equals("None"))
                {
                    isUsingSkill = true;
                }
            }
            else if (random1 <= 30)
            {
                enemyAction = "Holy";
            }
            else if (30 < random1 && random1 <= 70)
            {
                isUsingSkill = true;
                enemyAction = "None";
            }
            else if (70 < random1 && random1 < 85)
            {
                enemyAction = "Alchemy";
            }
            else
            {
                enemyAction = "Curse";
            }

            if (random2 <= 30)
            {
                nextAction = "Holy";
            }
            else if (30 < random2 && random2 <= 70)
            {
                isGoingToUseSkill = true;
                nextAction = "None";
            }
            else if (70 < random2 && random2 < 85)
            {
                nextAction = "Alchemy";
            }
            else
            {
                nextAction = "Curse";
            }
        }
        else
        {
            if (nextAction != null)
            {
                enemyAction = nextAction;
                if (enemyAction.Equals("None"))
                {
                    isUsingSkill = true;
                }
            }
            else if (random1 <= 30)
            {
                enemyAction = "Curse";
            }
            else if (30 < random1 && random1 <= 70)
            {
                isUsingSkill = true;
                enemyAction = "None";
            }
            else if (70 < random1 && random1 < 85)
            {
                enemyAction = "Alchemy";
            }
            else
            {
                enemyAction = "Holy";
            }

            if (random2 <= 30)
            {
                nextAction = "Curse";
            }
            else if (30 < random2 && random2 <= 70)
            {
                isGoingToUseSkill = true;
                nextAction = "None";
            }
            else if (70 < random2 && random2 < 85)
            {
                nextAction = "Alchemy";
            }
            else
            {
                nextAction = "Holy";
            }
        }
    }

    public override string SkillEffect()
    {
        DragonBattle dragonBattle = GameObject.FindGameObjectWithTag("DragonBattle").GetComponent<DragonBattle>();
        // Coin flip on a 0–99 roll: below 50 picks the first listed alternative and otherwise the
        // second, so the field always changes; for example Holy with a roll of 72 becomes Curse.
        int random3 = UnityEngine.Random.Range(0, 100);
        if (dragonBattle.field.Equals("Alchemy"))
        {
            if (random3 < 50)
            {
                dragonBattle.field = "Holy";
            }
            else
            {
                dragonBattle.field = "Curse";
            }
        }
        else if (dragonBattle.field.Equals("Holy"))
        {
            if (random3 < 50)
            {
                dragonBattle.field = "Alchemy";
            }
            else
            {
                dragonBattle.field = "Curse";
            }
        }
        else
        {
            if (random3 < 50)
            {
                dragonBattle.field = "Holy";
            }
            else
            {
                dragonBattle.field = "Alchemy";
            }
        }
        return "The field has been changed." + '\n';
    }
}
