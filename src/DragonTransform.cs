/*
 * Trades max HP for damage for the rest of the battle on the player found by the Player tag, and
 * describes the skill with the use count kept in PlayerPrefs under the key Transform.
 */
using UnityEngine;

public class DragonTransform : BasicSkill
{
    public override string GetName()
    {
        return "Transform";
    }

    public override string Effect()
    {
        BasicPlayer player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
        // Example: damage 30 becomes 60 and is also stored as the original damage; max HP 100
        // becomes 50, and HP 80 is clamped down to 50.
        player.SetDamage(player.GetDamage() * 2);
        player.SetOriginalDamage(player.GetDamage());
        player.SetMaxHP((int)(0.5 * player.GetMaxHP()));
        if (player.GetHP() > player.GetMaxHP())
        {
            player.SetHP(player.GetMaxHP());
        }
        return "You are transformed to a dragon. Your power is strengthened.\n";
    }

    public override string GetInfo()
    {
        string info = "Magic Type: None \n" +
            "Give up one turn, then your damage will be doubled and max HP will be halved thougthout the battle.\n";
        if (PlayerPrefs.GetInt("Transform") > 0)
        {
            info += "Available number:" + PlayerPrefs.GetInt("Transform") + "\n" +
                "Do you want to use Transform?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
