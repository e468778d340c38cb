/*
 * Heals the player when the enemy's action for the turn suits Absorb, reaching both sides through
 * the object tagged BattleSystem. It also builds the skill's description, with the remaining uses
 * read from PlayerPrefs.
 */
using UnityEngine;

public class Absorb : BasicSkill
{
    public override string GetName()
    {
        return "Absorb";
    }

    public override string Effect()
    {
        BasicBattleSystem battleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        BasicPlayer player = battleSystem.player;
        BasicEnemy enemy = battleSystem.enemy;

        // Against Curse the full damage is restored, then clamped to max HP.
        if (enemy.GetAction().Equals("Curse"))
        {
            player.SetHP(player.GetHP() + player.GetDamage());
            if (player.GetHP() > player.GetMaxHP())
            {
                player.SetHP(player.GetMaxHP());
            }
            return "You recover " + player.GetDamage() + " HP.\n";
        }
        else if(enemy.GetAction().Equals("Holy"))
        {
            // Against Holy only 80% is restored, truncated: damage 30 gives (int)24.0 = 24 HP.
            int recover = (int)(0.8 * player.GetDamage());
            player.SetHP(player.GetHP() + recover);
            if (player.GetHP() > player.GetMaxHP())
            {
                player.SetHP(player.GetMaxHP());
            }
            return "You recover " + recover + " HP.\n"; 
        }
        // Any other enemy action heals nothing and adds no text.
        return string.Empty;
    }

    public override string GetInfo()
    {
        string info = "Magic Type: Holy \n" +
            "You will recover the amount of damage you make in next turn.\n";
        if (PlayerPrefs.GetInt("Absorb") > 0)
        {
            info += "Available number:" + PlayerPrefs.GetInt("Absorb") + "\n" +
                "Do you want to use Absorb?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
