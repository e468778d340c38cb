/*
 * Shield skill: Effect asks the battle system's current enemy to run DamageRecover and adds no
 * battle text; GetInfo describes the skill together with the remaining uses stored in PlayerPrefs
 * under "Shield".
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Shield : BasicSkill
{
    public override string GetName()
    {
        return "Shield";
    }

    public override string Effect()
    {

        BasicBattleSystem basicBattleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        basicBattleSystem.enemy.DamageRecover();
        return "";
    }

    public override string GetInfo()
    {
        string info = "Magic Type: Curse " + '\n' + "The direct damage you get in next turn will become 0." + '\n';
        if (PlayerPrefs.GetInt("Shield") > 0)
        {
            info = info + "Available number:" + PlayerPrefs.GetInt("Shield") + '\n' + "Do you want to use Shield?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
