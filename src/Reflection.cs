/*
 * Player skill that turns the enemy's attack back. Effect reaches the enemy through the battle
 * system found by tag and subtracts the enemy's damage times specialIncrease from its HP, unless
 * the enemy's action is "None" or "All".
 */
using UnityEngine;

public class Reflection : BasicSkill
{
    public override string GetName()
    {
        return "Reflection";
    }

    public override string Effect()
    {
        BasicBattleSystem system = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        BasicEnemy enemy = system.enemy;
        // DamageRecover runs first, so the product below uses whatever damage and multiplier it
        // leaves. For example, 40 × 1.5 gives 60, and a fraction is truncated when subtracted.
        enemy.DamageRecover();
        float damage = enemy.GetDamage() * enemy.specialIncrease;
        if (enemy.GetAction().Equals("None") || enemy.GetAction().Equals("All"))
        {
            // For these two actions the enemy loses no HP and the skill adds no text.
            return string.Empty;
        }
        else
        {
            enemy.SetHP(enemy.GetHP() - (int)damage);
            return "Damage is reflected back to " + enemy.GetName() + ". -" + (int)damage + " HP.\n";
        }
    }
    public override string GetInfo()
    {
        string info = "Magic Type: All \nYou can reflect the direct attack of enemy back.\n";
        if (PlayerPrefs.GetInt("Reflection") > 0)
        {
            info += "Available number:" + PlayerPrefs.GetInt("Reflection") + "\nDo you want to use Reflection?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
