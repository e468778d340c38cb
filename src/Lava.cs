/*
 * Lava skill: Effect hurts the battle system's current enemy when its action this turn is Curse,
 * and GetInfo describes the skill together with the remaining uses stored in PlayerPrefs under
 * "Lava".
 */
using UnityEngine;
using UnityEngine.UI;

public class Lava : BasicSkill
{
    public override string GetName()
    {
        return "Lava";
    }

    public override string Effect()
    {
        BasicBattleSystem basicBattleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        BasicEnemy basicEnemy = basicBattleSystem.enemy;
        BasicPlayer basicPlayer = basicBattleSystem.player;
        // The hit equals the player's normal damage and applies only on Curse; any other enemy
        // action yields an empty string, so no line is shown.
        if (basicEnemy.GetAction().Equals("Curse"))
        {
            basicBattleSystem.enemy.SetHP(basicEnemy.GetHP() - basicPlayer.GetDamage());
            return basicEnemy.GetName() + " is hurt by splashed lava. -" + basicPlayer.GetDamage() + " HP." + '\n';
        }
        return "";
    }

    public override string GetInfo()
    {
        string info = "Magic Type: Alchemy " + '\n' + "If the enemy wins the next turn, it will get hurt." + '\n';
        if (PlayerPrefs.GetInt("Lava") > 0)
        {
            info = info + "Available number:" + PlayerPrefs.GetInt("Lava") + '\n' + "Do you want to use Lava?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
