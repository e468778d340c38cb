/*
 * Drives the Witch enemy's actions and its Rule Breaker and Reflect skills. Each call queues the
 * next action and keeps its skill name in nextSkill, copying it into skillName when that action
 * comes due. Battle turns 1 and 3 force the queued skill, and SkillEffect changes flags on the
 * object tagged WitchBattle or turns the player's damage back on them.
 */
using UnityEngine;

public class Witch : BasicEnemy
{
    /// <summary>
    /// Name of the skill attached to the queued action, read only when isGoingToUseSkill is set.
    /// </summary>
    private string nextSkill = string.Empty;

    void Awake()
    {
        enemyName = "Witch";
        enemyHP = 150;
        enemyMaxHP = 150;
        exp = 150;
        damage = 40;
        originalDamage = 40;
    }

    public override void TakeAction()
    {
        // First-call bands for random1: up to 20 Alchemy, above 20 and below 60 Reflect, above 60
        // and below 80 Curse; exactly 60 and anything from 80 up fall through to Holy.
        TakeRandom(0, 100);

        if (nextAction != null)
        {
            enemyAction = nextAction;
            if (isGoingToUseSkill)
            {
                skillName = nextSkill;
                isUsingSkill = true;
            }
        }
        else if (random1 <= 20)
        {
            enemyAction = "Alchemy";
        }
        else if (20 < random1 && random1 < 60)
        {
            skillName = "Reflect";
            isUsingSkill = true;
            enemyAction = "All";
        }
        else if (60 < random1 && random1 < 80)
        {
            enemyAction = "Curse";
        }
        else
        {
            enemyAction = "Holy";
        }
        isGoingToUseSkill = false;

        if (random2 <= 20)
        {
            nextAction = "Alchemy";
        }
        else if(20 < random2 && random2 <= 40)
        {
            nextSkill = "Rule Breaker";
            isGoingToUseSkill = true;
            nextAction = "None";
        }
        else if(40 < random2 && random2 < 60)
        {
            nextSkill = "Reflect";
            isGoingToUseSkill = true;
            nextAction = "All";
        }
        else if(60 < random2 && random2 < 80)
        {
            nextAction = "Curse";
        }
        else
        {
            nextAction = "Holy";
        }

        BasicBattleSystem battleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        // These overrides run after the random pick and replace it, so the action queued after
        // turn 1 is always Rule Breaker and after turn 3 always Reflect.
        if (battleSystem.turn == 1)
        {
            nextSkill = "Rule Breaker";
            isGoingToUseSkill = true;
            nextAction = "None";
        }
        if (battleSystem.turn == 3)
        {
            nextSkill = "Reflect";
            isGoingToUseSkill = true;
            nextAction = "All";
        }
    }

    public override string SkillEffect()
    {
        WitchBattle witchBattle = GameObject.FindGameObjectWithTag("WitchBattle").GetComponent<WitchBattle>();
        if(enemyAction.Equals("None"))
        {
            // Toggled rather than set, so a second Rule Breaker cancels the first.
            witchBattle.isRevert = !witchBattle.isRevert;
            return "Witch:「Now, let's change the rule.」\n";
        }
        else if(enemyAction.Equals("All"))
        {
            witchBattle.isReflect = true;
            player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
            // Reflect turns the Witch's action into a copy of the player's; No Action and All
            // cause no damage, and any other action costs the player their own damage.
            enemyAction = player.GetPlayerAction();

            if (player.GetPlayerAction().Equals("No Action") || player.GetPlayerAction().Equals("All"))
            {
                return string.Empty;
            }
            else
            {
                player.SetHP(player.GetHP() - player.GetDamage());
                return "Witch reflects your attack to yourself. -" + player.GetDamage() + " HP\n";
            }
        }
        return string.Empty;
    }
}
