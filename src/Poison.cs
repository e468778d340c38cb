/*
 * Poison skill: Effect marks the battle system's enemy as poisoned under set conditions, and
 * GetInfo describes the skill together with the remaining uses stored in PlayerPrefs under
 * "Poison".
 */
using UnityEngine;
using UnityEngine.UI;

public class Poison : BasicSkill
{
    public override string GetName()
    {
        return "Poison";
    }

    public override string Effect()
    {
        BasicBattleSystem basicBattleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        BasicEnemy basicEnemy = basicBattleSystem.enemy;
        if (basicEnemy.GetAction().Equals("Alchemy") || basicEnemy.GetAction().Equals("None"))
        {
            // Poison applies only when the enemy's action is Alchemy or its skill ("None"), the
            // enemy isn't already poisoned and the battle's miss flag is clear.
            if (!basicEnemy.isPoisoned && !basicBattleSystem.miss)
            {
                basicEnemy.isPoisoned = true;
                return basicEnemy.GetName() + " is poisoned." + '\n';
            }
        }
        // On every path that doesn't poison, the miss flag is cleared before the empty result is
        // returned.
        basicBattleSystem.miss = false;
        return "";
    }

    public override string GetInfo()
    {
        string info = "Magic Type: Curse " + '\n' + "If you win this battle, enemy will be poisoned and lose HP in next 3 turns." + '\n';
        if (PlayerPrefs.GetInt("Poison") > 0)
        {
            info = info + "Available number:" + PlayerPrefs.GetInt("Poison") + '\n' + "Do you want to use Poison?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
