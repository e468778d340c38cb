/*
 * Enemy with fixed stats set in Awake and a two-roll action plan in TakeAction. Its Brave Lance
 * skill always comes with a Holy action and scales damage by the share of HP already lost.
 */
using UnityEngine;

public class Knight : BasicEnemy
{
    private void Awake()
    {
        enemyName = "Knight";
        skillName = "Brave Lance";
        enemyHP = 130;
        enemyMaxHP = 130;
        exp = 80;
        damage = 40;
        originalDamage = 40;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
    }
    public override void TakeAction()
    {
        // The multiplier is reset every turn so that a boost from an earlier skill turn is not
        // reused.
        specialIncrease = 1;
        TakeRandom(0, 100);
        if (nextAction != null)
        {
            enemyAction = nextAction;
            if (isGoingToUseSkill)
            {
                isUsingSkill = true;
                // The share of HP lost is truncated to whole percent. With HP 100 of 130, 1 -
                // 0.769 gives 0.23 and specialIncrease 1.23, so a damage of 40 becomes (int)49.2 =
                // 49.
                float percentage = 1 - ((float)GetHP() / (float)GetMaxHP());
                int increase = (int)(percentage * 100);
                float inc2 = (float)increase / 100.0f;
                specialIncrease = 1 + inc2;
                SetDamage((int)(GetDamage() * specialIncrease));
            }
        }
        else if (random1 <= 30)
        {
            enemyAction = "Alchemy";
        }
        else if (30 < random1 && random1 <= 65)
        {
            isUsingSkill = true;
            float percentage = 1 - ((float)GetHP() / (float)GetMaxHP());
            int increase = (int)(percentage * 100);
            float inc2 = (float)increase / 100.0f;
            specialIncrease = 1 + inc2;
            SetDamage((int)(GetDamage() * specialIncrease));
            enemyAction = "Holy";

        }
        else if (65 < random1 && random1 < 85)
        {
            enemyAction = "Holy";
        }
        else
        {
            enemyAction = "Curse";
        }
        // The flag is cleared before the next roll, so only a random2 in 31–65 plans a skill use.
        isGoingToUseSkill = false;

        if (random2 <= 30)
        {
            nextAction = "Alchemy";
        }
        else if (30 < random2 && random2 <= 65)
        {
            isGoingToUseSkill = true;
            nextAction = "Holy";
        }
        else if (65 < random2 && random2 < 85)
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
        // The message reports only the added part, so a specialIncrease of 1.23 prints as 23%.
        DamageRecover();
        return "Knight's damage was increased by " + (int)((specialIncrease - 1 )*100) + "%.\n";
    }
}
