/*
 * Heal skill: Effect restores a share of max HP to the tagged player, and GetInfo builds the
 * description together with the remaining uses stored in PlayerPrefs under "Heal".
 */
using UnityEngine;
using UnityEngine.UI;

public class Heal : BasicSkill
{
    public override string GetName()
    {
        return "Heal";
    }

    public override string Effect()
    {
        BasicPlayer player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
        int hp = player.GetHP();
        // The gain is 30% of max HP truncated to int and capped at max. With max 100 and hp 90, hp
        // becomes 120 and is set to 100, while the message still reports +30.
        hp += (int)(0.3 * player.GetMaxHP());
        if (hp > player.GetMaxHP())
        {
            player.SetHP(player.GetMaxHP());
        }
        else
        {
            player.SetHP(hp);
        }
        return "You are healed by the white owl. +" + (int)(0.3 * player.GetMaxHP()) + " HP." + '\n';
    }

    public override string GetInfo()
    {
        string info = "Magic Type: Holy " + '\n' + "White owl will heal you by 30% of max HP after initiating a holy attack." + '\n';
        if (PlayerPrefs.GetInt("Heal") > 0)
        {
            info = info + "Available number:" + PlayerPrefs.GetInt("Heal") + '\n' + "Do you want to use Heal?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
