/*
 * Boss enemy that chooses among three skills and plain actions and shares state with the
 * TimeKeeperBattle found by tag. TakeAction plays last turn's planned action, or rolls one on the
 * first turn. It raises the battle's isSpeedUp or isStopping flag when Speed Up or Time Freeze
 * goes into effect, then plans the next turn. SkillEffect resolves whichever skill is in skillName
 * against the player's action.
 */
using UnityEngine;
public class TimeKeeper : BasicEnemy
{
    /// <summary>
    /// Holds the skill planned for next turn; it is copied into skillName only when that planned
    /// action is flagged as a skill.
    /// </summary>
    string nextSkill = string.Empty;
    private void Awake()
    {
        enemyName = "Time Keeper";
        enemyHP = 200;
        enemyMaxHP = 200;
        exp = 200;
        damage = 30;
        originalDamage = 30;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
    }

    public override void TakeAction()
    {
        TimeKeeperBattle battle = GameObject.FindGameObjectWithTag("TimeKeeperBattle").GetComponent<TimeKeeperBattle>();
        TakeRandom(0, 100);
        if (nextAction != null)
        {
            enemyAction = nextAction;
            if (isGoingToUseSkill)
            {
                skillName = nextSkill;
                isUsingSkill = true;
                // Battle flags are raised when a skill takes effect, not when it is planned, so
                // Damage sees them on the same turn.
                if (skillName.Equals("Speed Up"))
                {
                    battle.isSpeedUp = true;
                }
                else if (skillName.Equals("Time Freeze"))
                {
                    battle.isStopping = true;
                }
            }
        }

        else if (random1 <= 10)
        {
            skillName = "Turn Back the Clock";
            isUsingSkill = true;
            enemyAction = "Holy";
        }
        else if (10 < random1 && random1 <= 40)
        {
            skillName = "Speed Up";
            battle.isSpeedUp = true;
            isUsingSkill = true;
            enemyAction = "None";
        }
        else if (40 < random1 && random1 <= 60)
        {
            enemyAction = "Curse";
            battle.isStopping = true;
            isUsingSkill = true;
            skillName = "Time Freeze";
        }
        else if (60 < random1 && random1 <= 75)
        {
            enemyAction = "Holy";
        }
        else if (75 < random1 && random1 < 90)
        {
            enemyAction = "Curse";
        }
        else
        {
            enemyAction = "Alchemy";
        }
        // The plan for next turn uses random2 with a narrower Turn Back the Clock band of 0–7.
        isGoingToUseSkill = false;
        if (random2 <= 7)
        {
            nextSkill = "Turn Back the Clock";
            isGoingToUseSkill = true;
            nextAction = "Holy";
        }
        else if (7 < random2 && random2 <= 40)
        {
            // Speed Up is planned only while it is not already active. When isSpeedUp is set, this
            // band splits into Holy for 8–20, Curse for 21–30 and Alchemy for 31–40.
            if (!battle.isSpeedUp)
            {
                nextSkill = "Speed Up";
                isGoingToUseSkill = true;
                nextAction = "None";
            }
            else if (7 <= random2 && random2 <= 20)
            {
                nextAction = "Holy";
            }
            else if (20 < random2 && random2 <= 30)
            {
                nextAction = "Curse";
            }
            else
            {
                nextAction = "Alchemy";
            }
        }
        else if (40 < random2 && random2 <= 60)
        {
            nextSkill = "Time Freeze";
            isGoingToUseSkill = true;
            nextAction = "Curse";
        }
        else if (60 < random2 && random2 <= 75)
        {
            nextAction = "Holy";
        }
        else if (75 < random2 && random2 < 90)
        {
            nextAction = "Curse";
        }
        else
        {
            nextAction = "Alchemy";
        }
    }

    public override string SkillEffect()
    {
        TimeKeeperBattle battle = GameObject.FindGameObjectWithTag("TimeKeeperBattle").GetComponent<TimeKeeperBattle>();
        if(skillName.Equals("Turn Back the Clock"))
        {
            // Full HP is restored against No Action, Curse or Holy; any other player action blocks
            // it.
            if (player.GetPlayerAction().Equals("No Action") || player.GetPlayerAction().Equals("Curse") || player.GetPlayerAction().Equals("Holy"))
            {
                SetHP(GetMaxHP());
                return "Time Keeper's health returns to original state.\n";
            }
            else
            {
                return "You stopped Time Keeper from turning back the clock.\n";
            }
        }
        else if (skillName.Equals("Speed Up"))
        {
            // Speed Up's effects run in TimeKeeperBattle through isSpeedUp; here it only adds
            // text.
            return "Time Keeper manipulate the time. Now he is two times faster than you.\n";
        }
        else if (skillName.Equals("Time Freeze"))
        {
            if (player.GetPlayerAction().Equals("No Action") || player.GetPlayerAction().Equals("Alchemy") || player.GetPlayerAction().Equals("Curse"))
            {
                // Resetting freezeTurn makes CreateSpecialSentence3 count the freeze from its
                // start, so time flows again at the following end of turn.
                battle.freezeTurn = 0;
                return "Time Keeper stopped the time. You cannot take action for one turn.\n";
            }
            else
            {
                // Against any other player action, clearing isStopping cancels the freeze before
                // it is counted.
                battle.isStopping = false;
                return "You hindered the Time Keeper from freezing the time.\n";
            }
        }
        return string.Empty;
    }
}
