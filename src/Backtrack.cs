/*
 * Player skill that changes the player's HP according to the enemy's declared action this turn and
 * returns a line for the battle log. Effect reaches the current player and enemy through the
 * battle system found by tag, adjusts HP and plays a matching card animation. GetInfo builds the
 * description and shows the remaining use count stored in PlayerPrefs under "Backtrack".
 */
using UnityEngine;

public class Backtrack : BasicSkill
{
    public override string GetName()
    {
        return "Backtrack";
    }

    public override string Effect()
    {
        BasicBattleSystem system = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        BasicPlayer player = system.player;
        BasicEnemy enemy = system.enemy;
        // The branch depends only on the enemy's action string. "Curse" heals 40% of max HP,
        // "Alchemy" costs 10%, and any other action heals 20%; with max HP 200 these are +80, -20
        // and +40.
        if (enemy.GetAction().Equals("Curse"))
        {
            player.SetHP(player.GetHP() + (int)(player.GetMaxHP() * 0.4));
            // Healing is clamped to max HP, so 180 + 80 with max 200 is set back to 200. The
            // returned text still reports the full 40%.
            if (player.GetHP() > player.GetMaxHP())
            {
                player.SetHP(player.GetMaxHP());
            }
            GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().BackTrack();
            return "Your body returns to previous state. +" + (int)(player.GetMaxHP() * 0.4) + " HP.\n";
        }
        else if(enemy.GetAction().Equals("Alchemy"))
        {
            player.SetHP(player.GetHP() - (int)(player.GetMaxHP() * 0.1));
            GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Reset10();
            return "You were attacked during backtracking. -" + (int)(player.GetMaxHP() * 0.1) + " HP.\n";
        }
        else
        {
            player.SetHP(player.GetHP() + (int)(player.GetMaxHP() * 0.2));
            if (player.GetHP() > player.GetMaxHP())
            {
                player.SetHP(player.GetMaxHP());
            }
            GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Reset20();
            return "Effect of Backtrack was weakened by the attack of " + enemy.GetName() + ". +" + (int)(player.GetMaxHP() * 0.2) + " HP.\n" ;
        }
    }
    public override string GetInfo()
    {
        string info = "Magic Type: Holy \nIf you win in this turn, recover 40% HP. If result is draw, recover 20% HP. If you lose, reduce 10% HP.\n";
        // A positive stored count makes the skill usable; zero, or a missing key (GetInt returns 0
        // by default), shows it as unavailable.
        if (PlayerPrefs.GetInt("Backtrack") > 0)
        {
            info += "Available number:" + PlayerPrefs.GetInt("Backtrack") + "\nDo you want to use Backtrack?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
