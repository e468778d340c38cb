/*
 * Holds the player's progress as plain public int fields under System.Serializable: story point
 * markers, a flag for each special attack, the skill counts, magic values, HP, exp and level. The
 * names follow the PlayerPrefs keys used across these files.
 */
using UnityEngine;

[System.Serializable]
public class Save
{
    public int start;
    public int pointIndex;
    public int isBack;
    public int point6;
    public int point7;
    public int point8;
    public int point9;
    public int point10;
    public int point11;
    public int point13;
    public int point14;
    public int point20;
    public int point24;
    public int point25;
    public int isPoint26;
    public int point27;
    public int isPoint27;
    /// <summary>
    /// These names match the has keys in PlayerPrefs except that spaces are dropped, as in
    /// hasLuckyDraw for hasLucky Draw.
    /// </summary>
    public int hasHeal;
    public int hasLava;
    public int hasPrediction;
    public int hasShield;
    public int hasPoison;
    public int hasTransform;
    public int hasLuckyDraw;
    public int hasDoublePunch;
    public int hasAbsorb;
    public int hasReflection;
    public int hasBraveLance;
    public int hasSoulAttack;
    public int hasBacktrack;
    public int hasReset;
    /// <summary>
    /// Unlike the has flags, these hold counts, in the way Reset's GetInfo reads the Reset key.
    /// </summary>
    public int Heal;
    public int Lava;
    public int Prediction;
    public int Shield;
    public int Poison;
    public int Transform;
    public int LuckyDraw;
    public int DoublePunch;
    public int Absorb;
    public int Reflection;
    public int BraveLance;
    public int SoulAttack;
    public int Backtrack;
    public int Reset;
    public int Alchemy;
    public int Holy;
    public int Curse;
    public int HP;
    public int MaxHP;
    public int exp;
    public int level;
}
