/*
 * Player skill that raises the player's damage for the turn through player.DamageRecover and
 * reports the resulting specialIncrease; GetInfo shows the use count stored under "Brave Lance".
 */
using UnityEngine;

public class BraveLance : BasicSkill
{
    public override string GetName()
    {
        return "Brave Lance";
    }

    public override string Effect()
    {
        BasicBattleSystem system = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        BasicPlayer player = system.player;
        player.DamageRecover();
        // The multiplier itself is printed as a whole percentage, so a specialIncrease of 1.5
        // reads as 150%.
        return "Your damage was increased by " + (int)(player.specialIncrease * 100) + "% in this turn.\n";
    }
    public override string GetInfo()
    {
        string info = "Magic Type: Holy \nThe lower the percentage of HP, the higher your damage in this turn.\n";
        if (PlayerPrefs.GetInt("Brave Lance") > 0)
        {
            info += "Available number:" + PlayerPrefs.GetInt("Brave Lance") + "\nDo you want to use Brave Lance?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
