/*
 * Gives the enemy a second hit equal to the player's damage when the enemy's action is Alchemy,
 * using the player and enemy held by the object tagged BattleSystem. It also builds the
 * description with the use count kept in PlayerPrefs.
 */
using UnityEngine;

public class DoublePunch : BasicSkill
{
    public override string GetName()
    {
        return "Double Punch";
    }

    public override string Effect()
    {
        BasicBattleSystem battleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        BasicEnemy enemy = battleSystem.enemy;
        BasicPlayer player = battleSystem.player;

        // Only an enemy Alchemy triggers the extra hit; otherwise the effect returns an empty
        // message and changes no HP.
        if (enemy.GetAction().Equals("Alchemy"))
        {
            enemy.SetHP(enemy.GetHP() - player.GetDamage());
            return "You gives " + enemy.GetName() + " a follow-up attack. -" + player.GetDamage() + " HP.\n";
        }
        return string.Empty;
    }

    public override string GetInfo()
    {
        string info = "Magic Type: Alchemy \n" +
            "If the result of next turn is draw, you will give enemy an additional attack.\n";
        if (PlayerPrefs.GetInt("Double Punch") > 0)
        {
            info += "Available number:" + PlayerPrefs.GetInt("Double Punch") + "\n" +
                "Do you want to use Double Punch?\n";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
