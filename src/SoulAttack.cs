/*
 * Player skill that lowers the enemy's maximum HP by the player's damage when the enemy's action
 * this turn is Alchemy or Curse, keeping current HP within the new cap. GetInfo reads the use
 * count stored under "Soul Attack".
 */
using UnityEngine;

public class SoulAttack : BasicSkill
{
    public override string GetName()
    {
        return "Soul Attack";
    }

    public override string Effect()
    {
        BasicBattleSystem system = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        BasicPlayer player = system.player;
        BasicEnemy enemy = system.enemy;
        if (enemy.GetAction().Equals("Alchemy") || enemy.GetAction().Equals("Curse"))
        {
            // For example, enemy max 120 and HP 110 with player damage 30 gives max 90, and HP is
            // clamped to 90.
            enemy.SetMaxHP(enemy.GetMaxHP() - player.GetDamage());
            if (enemy.GetHP() > enemy.GetMaxHP())
            {
                enemy.SetHP(enemy.GetMaxHP());
            }
            return "You give " + enemy.GetName() + " a Soul Attack. Max HP -" + player.GetDamage() + ".\n";
        }
        else
        {
            // For any other enemy action nothing changes and no text is added.
            return string.Empty;
        }
    }

    public override string GetInfo()
    {
        string info = "Magic Type: Curse \nIf the result is win or draw, the max HP of enemy will be reduced.\n";
        if (PlayerPrefs.GetInt("Soul Attack") > 0)
        {
            info += "Available number:" + PlayerPrefs.GetInt("Soul Attack") + "\nDo you want to use Soul Attack?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }

}
