/*
 * Implements the Reset special attack: Effect sets the three magic values in PlayerPrefs to 10 and
 * sets the player's HP and max HP to the MaxHP stored in PlayerPrefs, and GetInfo builds the
 * description shown before use.
 */
using UnityEngine;

public class Reset : BasicSkill
{
    public override string GetName()
    {
        return "Reset";
    }

    /// <summary>
    /// This method does not change the Reset count; GetInfo only reads it.
    /// </summary>
    public override string Effect()
    {
        BasicBattleSystem battleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        BasicPlayer player = battleSystem.player;
        PlayerPrefs.SetInt("Holy", 10);
        PlayerPrefs.SetInt("Alchemy", 10);
        PlayerPrefs.SetInt("Curse", 10);
        player.SetHP(PlayerPrefs.GetInt("MaxHP"));
        player.SetMaxHP(PlayerPrefs.GetInt("MaxHP"));
        return "You reset yourself. All Magic returns to 10. HP returns to original state.\n";
    }

    public override string GetInfo()
    {
        string info = "Magic Type: None \n" +
            "Give up one turn, then reset basic magic and HP.\n";
        // The available count comes from the Reset key, not from the hasReset flag that the
        // wizard's Silence can clear.
        if (PlayerPrefs.GetInt("Reset") > 0)
        {
            info+= "Available number:" + PlayerPrefs.GetInt("Reset") + "\nDo you want to use Reset?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
