/*
 * Loads the player's saved stats from PlayerPrefs on Awake, records each turn's action category
 * and chosen skill for the battle, and handles experience and level-ups. Several values exist both
 * as fields and as PlayerPrefs keys, and many methods write only the PlayerPrefs side, so fields
 * can lag the saved values until the next Awake. LevelUp switches on the level field that
 * CheckLevelUp refreshes, so calling CheckLevelUp first makes LevelUp act on the level just
 * completed.
 */
using UnityEngine;
using System;

public class BasicPlayer : MonoBehaviour
{

    /// <summary>
    /// Read by SpecificBattle to choose between naming the action category and naming the skill,
    /// and cleared there after the skill's effect runs.
    /// </summary>
    public bool isUsingSkill;
    public bool isUsingShield;

    public float specialIncrease = 1;

    public bool isPoisoned;
    public int statuTurns;

    /// <summary>
    /// exp follows the saved "exp" key only loosely: AddExp changes only this field, while the
    /// battle's ending adds experience only to the saved key.
    /// </summary>
    private int exp;
    /// <summary>
    /// Replaced in Awake by the saved level, which reads as 0 when that key has never been written.
    /// </summary>
    private int level = 1;
    private int HP;
    private int MaxHP;

    private int damage;
    private int originalDamage;

    private int numAlchemy;
    private int numHoly;
    private int numCurse;

    private BasicSkill chosenSkill;
    private string playerAction;

    private void Awake() {
        HP = (PlayerPrefs.GetInt("HP"));
        MaxHP = PlayerPrefs.GetInt("MaxHP");
        // Only an upper clamp: a saved HP of zero or below is kept as it is.
        if (HP > MaxHP) {
            HP = MaxHP;
        }
        // CalculateDamage reads the saved level itself, so running it before the level field is
        // assigned still gives the right value; originalDamage keeps this result for
        // DamageRecover.
        damage = CalculateDamage();
        originalDamage = damage;

        numAlchemy = PlayerPrefs.GetInt("Alchemy");
        numHoly = PlayerPrefs.GetInt("Holy");
        numCurse = PlayerPrefs.GetInt("Curse");
        level = PlayerPrefs.GetInt("Level");
        exp = PlayerPrefs.GetInt("exp");
    }

    public int GetHP() {
        return HP;
    }

    public int GetMaxHP() {
        return MaxHP;
    }

    public void SetMaxHP(int max) {
        MaxHP = max;
    }

    public void SetHP(int hp) {
        HP = hp;
    }

    public BasicSkill GetSkill() {
        return chosenSkill;
    }

    /// <summary>
    /// Looks up the saved level, not the level field, so right after LevelUp writes a new level it
    /// already returns the new damage. Levels 1 to 7 step by 5 from 15; level 0, unknown levels and
    /// anything above 10 give 50.
    /// </summary>
    public int CalculateDamage() {
        switch (PlayerPrefs.GetInt("Level")) {
            case 1: return 15;
            case 2: return 20;
            case 3: return 25;
            case 4: return 30;
            case 5: return 35;
            case 6: return 40;
            case 7: return 45;
            case 8: return 46;
            case 9: return 47;
            case 10: return 50;
            default: return 50;
        }
    }

    public int GetDamage() {
        return damage;
    }

    public void SetDamage(int newDamage) {
        damage = newDamage;
    }

    public void SetOriginalDamage(int newDamage) {
        originalDamage = newDamage;
    }

    public int GetAlchemy() {
        return numAlchemy;
    }

    public int GetHoly() {
        return numHoly;
    }

    public int GetCurse() {
        return numCurse;
    }

    /// <summary>
    /// Lowers only the saved count; numAlchemy keeps its Awake value, so GetAlchemy does not show
    /// the use until the next Awake. UseHoly and UseCurse work the same way.
    /// </summary>
    public void UseAlchemy(int num) {
        PlayerPrefs.SetInt("Alchemy", PlayerPrefs.GetInt("Alchemy") - num);
        playerAction = "Alchemy";
    }

    public void UseHoly(int num) {
        PlayerPrefs.SetInt("Holy", PlayerPrefs.GetInt("Holy") - num);
        playerAction = "Holy";
    }

    public void UseCurse(int num) {
        PlayerPrefs.SetInt("Curse", PlayerPrefs.GetInt("Curse") - num);
        playerAction = "Curse";
    }

    /// <summary>
    /// CreateNormalSentences checks for "No Action" before anything else, so this is printed as
    /// giving up.
    /// </summary>
    public void GiveUp() {
		playerAction = "No Action";
    }

    public void AddExp(int expGain) {
        exp += expGain;
    }

    public int GetExp() {
        return exp;
    }

    /// <summary>
    /// Compares the saved experience against 100 times the level for levels 1 to 9 and against 1000
    /// otherwise; one call consumes at most one threshold. Example: level 3 with 350 saved exp
    /// needs 300, leaves 50, writes level 4 and returns true.
    /// </summary>
    public bool CheckLevelUp() { //true == meet, false == not meet
        // The level field follows the saved level, which an earlier LevelUp in this scene may
        // have raised.
        level = PlayerPrefs.GetInt("Level");
        int required = 0;
        switch (level) {
            case 1: required = 100; 
                break;
            case 2: required = 200; break;
            case 3: required = 300; break;
            case 4: required = 400; break;
            case 5: required = 500; break;
            case 6: required = 600; break;
            case 7: required = 700; break;
            case 8: required = 800; break;
            case 9: required = 900; break;
            default: required = 1000; break;
        }
        if (PlayerPrefs.GetInt("exp") >= required) {
            PlayerPrefs.SetInt("exp", PlayerPrefs.GetInt("exp") - required);
            exp = exp - required;
            // Bumps the saved level; the level field is untouched, so LevelUp still switches on
            // the level read above.
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Switches on the level field, so after a true CheckLevelUp it handles the level being left.
    /// Each case writes the next level, a fixed new MaxHP and an HP equal to it, then reads MaxHP
    /// back and calls CalculateDamage for the message. Example: level 3 writes level 4 and MaxHP
    /// 140 and reports damage 30. The HP, MaxHP and damage fields of this object are not changed.
    /// </summary>
    public string LevelUp() {
        switch (level) {
            case 1:
			PlayerPrefs.SetInt("Level", 2);
            PlayerPrefs.SetInt("MaxHP", 120);
            PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
            return "Level Up!" + "\n" + "Max HP" + " -> " + PlayerPrefs.GetInt("MaxHP") + "\n" + "Damage" + " -> " + CalculateDamage();
            case 2:
			PlayerPrefs.SetInt("Level", 3);
            PlayerPrefs.SetInt("MaxHP", 130);
            PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
            return "Level Up!" + "\n" + "Max HP" + " -> " + PlayerPrefs.GetInt("MaxHP") + "\n" + "Damage" + " -> " + CalculateDamage();
            case 3:
			PlayerPrefs.SetInt("Level", 4);
            PlayerPrefs.SetInt("MaxHP", 140);
            PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
            return "Level Up!" + "\n" + "Max HP" + " -> " + PlayerPrefs.GetInt("MaxHP") + "\n" + "Damage" + " -> " + CalculateDamage();
            case 4:
			PlayerPrefs.SetInt("Level", 5);
            PlayerPrefs.SetInt("MaxHP", 150);
            PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
            return "Level Up!" + "\n" + "Max HP" + " -> " + PlayerPrefs.GetInt("MaxHP") + "\n" + "Damage" + " -> " + CalculateDamage();
            case 5:
			PlayerPrefs.SetInt("Level", 6);
            PlayerPrefs.SetInt("MaxHP", 160);
            PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
            return "Level Up!" + "\n" + "Max HP" + " -> " + PlayerPrefs.GetInt("MaxHP") + "\n" + "Damage" + " -> " + CalculateDamage();
            case 6:
			PlayerPrefs.SetInt("Level", 7);
            PlayerPrefs.SetInt("MaxHP", 170);
            PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
            return "Level Up!" + "\n" + "Max HP" + " -> " + PlayerPrefs.GetInt("MaxHP") + "\n" + "Damage" + " -> " + CalculateDamage();
            case 7:
			PlayerPrefs.SetInt("Level", 8);
            PlayerPrefs.SetInt("MaxHP", 175);
            PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
            return "Level Up!" + "\n" + "Max HP" + " -> " + PlayerPrefs.GetInt("MaxHP") + "\n" + "Damage" + " -> " + CalculateDamage();
            case 8:
			PlayerPrefs.SetInt("Level", 9);
            PlayerPrefs.SetInt("MaxHP", 178);
            PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
            return "Level Up!" + "\n" + "Max HP" + " -> " + PlayerPrefs.GetInt("MaxHP") + "\n" + "Damage" + " -> " + CalculateDamage();
            case 9:
			PlayerPrefs.SetInt("Level", 10);
            PlayerPrefs.SetInt("MaxHP", 180);
            PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
            return "Level Up!" + "\n" + "Max HP" + " -> " + PlayerPrefs.GetInt("MaxHP") + "\n" + "Damage" + " -> " + CalculateDamage();
            case 10:
			PlayerPrefs.SetInt("Level", 11);
            PlayerPrefs.SetInt("MaxHP", 181);
            PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
            return "Level Up!" + "\n" + "Max HP" + " -> " + PlayerPrefs.GetInt("MaxHP") + "\n" + "Damage" + " -> " + CalculateDamage();
            // Past level 10, and for a level of 0, MaxHP grows by 1 and the message leaves out
            // damage.
            default:
                PlayerPrefs.SetInt("Level", level + 1);
                PlayerPrefs.SetInt("MaxHP", PlayerPrefs.GetInt("MaxHP") + 1);
                PlayerPrefs.SetInt("HP", PlayerPrefs.GetInt("MaxHP"));
                return "Level Up!" + "\n" + "Max HP" + " -> " + PlayerPrefs.GetInt("MaxHP");
        }
        
    }

    public string GetPlayerAction() {
        return playerAction;
    }

    /// <summary>
    /// Returns the field, which can trail the saved level after CheckLevelUp.
    /// </summary>
    public int GetPlayerLevel() {
        return level;
    }

    /// <summary>
    /// Each Use* skill method sets the action category that MatchResult compares with the enemy's
    /// and creates a new skill object; it does not set isUsingSkill, which decides whether the
    /// skill's name and effect are used.
    /// </summary>
    public void UseHeal() {
        playerAction = "Holy";
        chosenSkill = new Heal();
    }

    public void UseLava() {
        playerAction = "Alchemy";
        chosenSkill = new Lava();
    }

    public void UsePrediction() {
        playerAction = "Alchemy";
        chosenSkill = new Prediction();
    }

    public void UseShield() {
        playerAction = "Curse";
        chosenSkill = new Shield();
    }

    public void UsePoison() {
        playerAction = "Curse";
        chosenSkill = new Poison();
    }

    /// <summary>
    /// With "No Action" the round text reads "You gave up." even while a skill is in use, because
    /// that check comes first.
    /// </summary>
    public void UseTransform() {
        playerAction = "No Action";
        chosenSkill = new DragonTransform();
    }

    public void UseLuckyDraw() {
        playerAction = "Curse";
        chosenSkill = new LuckyDraw();
    }

    public void UseDoublePunch() {
        playerAction = "Alchemy";
        chosenSkill = new DoublePunch();
    }

    public void UseAbsorb() {
        playerAction = "Holy";
        chosenSkill = new Absorb();
    }

    /// <summary>
    /// The only choice with category "All"; it is passed to MatchResult unchanged.
    /// </summary>
    public void UseReflection() {
        playerAction = "All";
        chosenSkill = new Reflection();
    }

    public void UseBraveLance() {
        playerAction = "Holy";
        chosenSkill = new BraveLance();
    }

    public void UseSoulAttack() {
        playerAction = "Curse";
        chosenSkill = new SoulAttack();
    }

    public void UseBacktrack() {
        playerAction = "Holy";
        chosenSkill = new Backtrack();
    }

    public void UseReset() {
        playerAction = "No Action";
        chosenSkill = new Reset();
    }

    /// <summary>
    /// Undoes any SetDamage, going back to the Awake value or to the last SetOriginalDamage.
    /// </summary>
    public void DamageRecover() {
        damage = originalDamage;
    }
}
