/*
 * Holds one enemy's battle state: name, HP, damage, chosen action, skill flags and poison
 * counters, which SpecificBattle reads through getters. TakeAction and SkillEffect do nothing
 * here, so a subclass must supply the enemy's choice and its skill text.
 */
using UnityEngine;

public class BasicEnemy : MonoBehaviour {

    protected BasicPlayer player;

    protected SpecificBattle specificBattle;

    protected string enemyName;
    protected int enemyHP;
    protected int enemyMaxHP;

    protected string enemyAction;

    protected string nextAction;

    /// <summary>
    /// -1 marks that no roll has been drawn yet; TakeRandom checks for it.
    /// </summary>
    protected int random1 = -1;
    protected int random2;

    protected int damage;
    protected int originalDamage;
    protected int exp;

    protected string skillName;

    public bool isUsingSkill;
    public bool isGoingToUseSkill;

    public float specialIncrease = 1;

    public bool isPoisoned;
    public int statuTurns;

    public virtual void TakeAction() {}
    /// <summary>
    /// Keeps a one-roll lookahead: random1 is this turn's roll and random2 is already drawn for the
    /// next turn. With start 0 and end 3, the first call draws both fresh; each later call moves
    /// the old random2 into random1 before drawing a new random2.
    /// </summary>
    public virtual void TakeRandom(int start, int end) {
        if (random1 == -1) {
            random1 = Random.Range(start, end);
        }
        else {
            random1 = random2;
        }
        random2 = Random.Range(start, end);
    }

    public string GetName() {
        return enemyName;
    }

    public string GetSkillName() {
        return skillName;
    }

    public int GetDamage() {
        return damage;
    }

    public string GetAction() {
        return enemyAction;
    }

    public string GetNextAction() {
        return nextAction;
    }

    public int GetHP() {
        return enemyHP;
    }

    public int GetMaxHP() {
        return enemyMaxHP;
    }

    public void SetHP(int hp) {
        enemyHP = hp;
    }

    public void SetMaxHP(int hp) {
        enemyMaxHP = hp;
    }

    public void SetDamage(int newDamage) {
        damage = newDamage;
    }

    public int GetEXP() {
        return exp;
    }

    public virtual string SkillEffect() {
        return string.Empty;
    }

    public void DamageRecover() {
        damage = originalDamage;
    }
}
