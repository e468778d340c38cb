/*
 * Menu and debug entry points that seed saved progress and switch scenes: each public method
 * writes a fixed set of PlayerPrefs integer keys, then loads "First Map", except TestBattle, which
 * loads "Battle", and Exit, which quits. Keys a method does not write keep whatever value was
 * saved earlier, so the starting states differ in which keys they touch as well as in the numbers
 * they set. Skills use paired keys, a "has" flag such as "hasLava" and a plain key such as "Lava".
 * All writes come before the LoadScene call so the new scene finds them already set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Test : MonoBehaviour
{
    public GameObject Map2Opening;//OP2
    public GameObject Map3Opening;//OP3
    /// <summary>
    /// Unity serializes this public field, so a value set in the Inspector replaces the default 1;
    /// TestBattle copies it into the "EnemyIndex" key.
    /// </summary>
    public int EnemyIndex = 1;//test what enemies?
    /// <summary>
    /// Loads the map scene without writing any keys, so whatever state is already saved is used as
    /// is.
    /// </summary>
    public void Back()
    {
        SceneManager.LoadScene("First Map");
    }
    /// <summary>
    /// Sets "Start" and "PointIndex" to -2, zeroes the listed Point counters, isPoint26, isPoint27,
    /// isBack and isMenu, and grants only Heal, with flag and value at 1; base stats are 100 HP of
    /// 100, level 1, 0 exp and 10 each in Alchemy, Holy and Curse.
    /// </summary>
    public void NewGame()
    {
        // PlayerPrefs holds these values in memory across scene loads and writes them to disk on
        // PlayerPrefs.Save or a normal application quit.
        PlayerPrefs.SetInt("PointIndex", -2);
        PlayerPrefs.SetInt("Start", -2);
        PlayerPrefs.SetInt("isBack", 0);
        PlayerPrefs.SetInt("Point6BattleNumber", 0);
        PlayerPrefs.SetInt("Point7BattleNumber", 0);
        PlayerPrefs.SetInt("Point9Option", 0);
        PlayerPrefs.SetInt("Point8BattleNumber", 0);
        PlayerPrefs.SetInt("Point10Option", 0);
        PlayerPrefs.SetInt("Point11Option", 0);
        PlayerPrefs.SetInt("Point14Option", 0);
        PlayerPrefs.SetInt("Point13BattleNumber", 0);
        PlayerPrefs.SetInt("Point20Option", 0);
        PlayerPrefs.SetInt("Point24BattleNumber", 0);
        PlayerPrefs.SetInt("Point25BattleNumber", 0);
        PlayerPrefs.SetInt("Point27BattleNumber", 0);
        PlayerPrefs.SetInt("isPoint26", 0);
        PlayerPrefs.SetInt("isPoint27", 0);
        PlayerPrefs.SetInt("hasLava", 0);
        PlayerPrefs.SetInt("hasHeal", 1);
        PlayerPrefs.SetInt("hasPrediction", 0);
        PlayerPrefs.SetInt("hasShield", 0);
        PlayerPrefs.SetInt("hasPoison", 0);
        PlayerPrefs.SetInt("hasTransform", 0);
        PlayerPrefs.SetInt("hasLucky Draw", 0);
        PlayerPrefs.SetInt("hasDouble Punch", 0);
        PlayerPrefs.SetInt("hasAbsorb", 0);
        PlayerPrefs.SetInt("hasReflection", 0);
        PlayerPrefs.SetInt("hasBrave Lance", 0);
        PlayerPrefs.SetInt("hasSoul Attack", 0);
        PlayerPrefs.SetInt("hasBacktrack", 0);
        PlayerPrefs.SetInt("hasReset", 0);
        PlayerPrefs.SetInt("Lava", 0);
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Prediction", 0);
        PlayerPrefs.SetInt("Shield", 0);
        PlayerPrefs.SetInt("Poison", 0);
        PlayerPrefs.SetInt("Transform", 0);
        PlayerPrefs.SetInt("Lucky Draw", 0);
        PlayerPrefs.SetInt("Double Punch", 0);
        PlayerPrefs.SetInt("Absorb", 0);
        PlayerPrefs.SetInt("Reflection", 0);
        PlayerPrefs.SetInt("Brave Lance", 0);
        PlayerPrefs.SetInt("Soul Attack", 0);
        PlayerPrefs.SetInt("Backtrack", 0);
        PlayerPrefs.SetInt("Reset", 0);
        // Second write of "Heal" with the same value 1, so the key ends at 1 either way.
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Alchemy", 10);
        PlayerPrefs.SetInt("Holy", 10);
        PlayerPrefs.SetInt("Curse", 10);
        PlayerPrefs.SetInt("HP", 100);
        PlayerPrefs.SetInt("MaxHP", 100);
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("exp", 0);
        PlayerPrefs.SetInt("isMenu", 0);
        // The name must match a scene in the build settings, or Unity logs an error and no scene
        // is loaded.
        SceneManager.LoadScene("First Map");
    }
    /// <summary>
    /// Uses -1 for "Start" and "PointIndex" and resets skill flags and base stats like NewGame, but
    /// writes no Point counters, isBack, isMenu or skill values other than Heal, so those keep
    /// their earlier saved values.
    /// </summary>
    public void TestTutorial ()
    {
        PlayerPrefs.SetInt("PointIndex", -1);
        PlayerPrefs.SetInt("Start", -1);
        PlayerPrefs.SetInt("hasLava", 0);
        PlayerPrefs.SetInt("hasHeal", 1);
        PlayerPrefs.SetInt("hasPrediction", 0);
        PlayerPrefs.SetInt("hasShield", 0);
        PlayerPrefs.SetInt("hasPoison", 0);
        PlayerPrefs.SetInt("hasTransform", 0);
        PlayerPrefs.SetInt("hasLucky Draw", 0);
        PlayerPrefs.SetInt("hasDouble Punch", 0);
        PlayerPrefs.SetInt("hasAbsorb", 0);
        PlayerPrefs.SetInt("hasReflection", 0);
        PlayerPrefs.SetInt("hasBrave Lance", 0);
        PlayerPrefs.SetInt("hasSoul Attack", 0);
        PlayerPrefs.SetInt("hasBacktrack", 0);
        PlayerPrefs.SetInt("hasReset", 0);
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Alchemy", 10);
        PlayerPrefs.SetInt("Holy", 10);
        PlayerPrefs.SetInt("Curse", 10);
        PlayerPrefs.SetInt("HP", 100);
        PlayerPrefs.SetInt("MaxHP", 100);
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("exp", 0);
        SceneManager.LoadScene("First Map");
    }
    /// <summary>
    /// Restores base stats and replays from point 0; every point counter and skill but Heal is
    /// cleared, so nothing of the earlier run survives a restart.
    /// </summary>
    public void Restart()
    {
        // Unlike NewGame, this writes neither "hasHeal", "isBack" nor "isMenu"; those three keep
        // their earlier saved values.
        PlayerPrefs.SetInt("Start", 0);
        PlayerPrefs.SetInt("PointIndex", 0);
        PlayerPrefs.SetInt("Point6BattleNumber", 0);
        PlayerPrefs.SetInt("Point7BattleNumber", 0);
        PlayerPrefs.SetInt("Point9Option", 0);
        PlayerPrefs.SetInt("Point8BattleNumber", 0);
        PlayerPrefs.SetInt("Point10Option", 0);
        PlayerPrefs.SetInt("Point11Option", 0);
        PlayerPrefs.SetInt("Point14Option", 0);
        PlayerPrefs.SetInt("Point13BattleNumber", 0);
        PlayerPrefs.SetInt("Point20Option", 0);
        PlayerPrefs.SetInt("Point24BattleNumber", 0);
        PlayerPrefs.SetInt("Point25BattleNumber", 0);
        PlayerPrefs.SetInt("Point27BattleNumber", 0);
        PlayerPrefs.SetInt("isPoint26", 0);
        PlayerPrefs.SetInt("isPoint27", 0);
        PlayerPrefs.SetInt("hasLava", 0);
        PlayerPrefs.SetInt("hasPrediction", 0);
        PlayerPrefs.SetInt("hasShield", 0);
        PlayerPrefs.SetInt("hasPoison", 0);
        PlayerPrefs.SetInt("hasTransform", 0);
        PlayerPrefs.SetInt("hasLucky Draw", 0);
        PlayerPrefs.SetInt("hasDouble Punch", 0);
        PlayerPrefs.SetInt("hasAbsorb", 0);
        PlayerPrefs.SetInt("hasReflection", 0);
        PlayerPrefs.SetInt("hasBrave Lance", 0);
        PlayerPrefs.SetInt("hasSoul Attack", 0);
        PlayerPrefs.SetInt("hasBacktrack", 0);
        PlayerPrefs.SetInt("hasReset", 0);
        PlayerPrefs.SetInt("exp", 0);
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("Alchemy", 10);
        PlayerPrefs.SetInt("Holy", 10);
        PlayerPrefs.SetInt("Curse", 10);
        PlayerPrefs.SetInt("HP", 100);
        PlayerPrefs.SetInt("MaxHP", 100);
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Lava", 0);
        PlayerPrefs.SetInt("Prediction", 0);
        PlayerPrefs.SetInt("Shield", 0);
        PlayerPrefs.SetInt("Poison", 0);
        PlayerPrefs.SetInt("Transform", 0);
        PlayerPrefs.SetInt("Double Punch", 0);
        PlayerPrefs.SetInt("Absorb", 0);
        PlayerPrefs.SetInt("Lucky Draw", 0);
        PlayerPrefs.SetInt("Reflection", 0);
        PlayerPrefs.SetInt("Brave Lance", 0);
        PlayerPrefs.SetInt("Soul Attack", 0);
        PlayerPrefs.SetInt("Backtrack", 0);
        PlayerPrefs.SetInt("Reset", 0);
        // Point14Option is already cleared above; writing it again does not change the
        // result.
        PlayerPrefs.SetInt("Point14Option", 0);
        SceneManager.LoadScene("First Map");
    }
    /// <summary>
    /// Copies the Inspector-chosen enemy index, grants every skill flag and loads the "Battle"
    /// scene directly; "Start", "PointIndex" and every Point counter other than Point14Option keep
    /// their earlier values.
    /// </summary>
    public void TestBattle()
    {
        PlayerPrefs.SetInt("EnemyIndex", EnemyIndex);
        PlayerPrefs.SetInt("hasHeal", 1);
        PlayerPrefs.SetInt("hasLava", 1);
        PlayerPrefs.SetInt("hasPrediction", 1);
        PlayerPrefs.SetInt("hasShield", 1);
        PlayerPrefs.SetInt("hasPoison", 1);
        PlayerPrefs.SetInt("hasTransform", 1);
        PlayerPrefs.SetInt("hasLucky Draw", 1);
        PlayerPrefs.SetInt("hasDouble Punch", 1);
        PlayerPrefs.SetInt("hasAbsorb", 1);
        PlayerPrefs.SetInt("hasReflection", 1);
        PlayerPrefs.SetInt("hasBrave Lance", 1);
        PlayerPrefs.SetInt("hasSoul Attack", 1);
        PlayerPrefs.SetInt("hasBacktrack", 1);
        PlayerPrefs.SetInt("hasReset", 1);
        PlayerPrefs.SetInt("exp", 0);
        // Level 5 with 160 HP of 160; skill values are 1 or 3, with Heal, Prediction, Transform,
        // Lucky Draw, Reflection and Reset at 1 and the rest at 3.
        PlayerPrefs.SetInt("Level", 5);
        PlayerPrefs.SetInt("Alchemy", 10);
        PlayerPrefs.SetInt("Holy", 10);
        PlayerPrefs.SetInt("Curse", 10);
        PlayerPrefs.SetInt("HP", 160);
        PlayerPrefs.SetInt("MaxHP", 160);
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Lava", 3);
        PlayerPrefs.SetInt("Prediction", 1);
        PlayerPrefs.SetInt("Shield", 3);
        PlayerPrefs.SetInt("Poison", 3);
        PlayerPrefs.SetInt("Transform", 1);
        PlayerPrefs.SetInt("Double Punch", 3);
        PlayerPrefs.SetInt("Absorb", 3);
        PlayerPrefs.SetInt("Lucky Draw", 1);
        PlayerPrefs.SetInt("Reflection", 1);
        PlayerPrefs.SetInt("Brave Lance", 3);
        PlayerPrefs.SetInt("Soul Attack", 3);
        PlayerPrefs.SetInt("Backtrack", 3);
        PlayerPrefs.SetInt("Reset", 1);
        // Set to 1 here, while NewGame, Restart and TestMap2 set it to 0.
        PlayerPrefs.SetInt("Point14Option", 1);
        SceneManager.LoadScene("Battle");
    }
    /// <summary>
    /// Uses "Start" 2 and "PointIndex" 9, clears only Point10Option, Point11Option,
    /// Point13BattleNumber and Point14Option, and sets level 3, 100 exp and 130 HP of 130.
    /// </summary>
    public void TestMap2()
    {
        PlayerPrefs.SetInt("Start", 2);
        PlayerPrefs.SetInt("PointIndex", 9);
        PlayerPrefs.SetInt("Point10Option", 0);
        PlayerPrefs.SetInt("Point11Option", 0);
        PlayerPrefs.SetInt("Point14Option", 0);
        PlayerPrefs.SetInt("Point13BattleNumber", 0);
        PlayerPrefs.SetInt("HP", 130);
        PlayerPrefs.SetInt("MaxHP", 130);
        PlayerPrefs.SetInt("hasLava", 1);
        PlayerPrefs.SetInt("hasPrediction", 1);
        PlayerPrefs.SetInt("hasShield", 1);
        PlayerPrefs.SetInt("hasPoison", 1);
        PlayerPrefs.SetInt("hasTransform", 1);
        // Flags for Lucky Draw, Double Punch and Absorb are 0 while the "Lucky Draw" value is 1;
        // hasHeal, hasReflection, Reflection and the Brave Lance, Soul Attack, Backtrack and Reset
        // values are not written and keep earlier values.
        PlayerPrefs.SetInt("hasLucky Draw", 0);
        PlayerPrefs.SetInt("hasDouble Punch", 0);
        PlayerPrefs.SetInt("hasAbsorb", 0);
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Lava", 3);
        PlayerPrefs.SetInt("Prediction", 1);
        PlayerPrefs.SetInt("Shield", 3);
        PlayerPrefs.SetInt("Poison", 3);
        // Transform value 2 here, where the other test setups use 1.
        PlayerPrefs.SetInt("Transform", 2);
        PlayerPrefs.SetInt("Double Punch", 0);
        PlayerPrefs.SetInt("Absorb", 0);
        PlayerPrefs.SetInt("Lucky Draw", 1);
        PlayerPrefs.SetInt("hasBrave Lance", 0);
        PlayerPrefs.SetInt("hasSoul Attack", 0);
        PlayerPrefs.SetInt("hasBacktrack", 0);
        PlayerPrefs.SetInt("hasReset", 0);
        PlayerPrefs.SetInt("exp", 100);
        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.SetInt("Alchemy", 10);
        PlayerPrefs.SetInt("Holy", 10);
        PlayerPrefs.SetInt("Curse", 10);
        SceneManager.LoadScene("First Map");
    }
    /// <summary>
    /// Uses "Start" 3 and "PointIndex" 15, clears Point20Option and the Point24, Point25 and
    /// Point27 battle counters but not isPoint26 or isPoint27, grants skill flags up to Reflection,
    /// and sets level 5 with 160 HP of 160.
    /// </summary>
    public void TestMap3()
    {
        PlayerPrefs.SetInt("Start", 3);
        PlayerPrefs.SetInt("PointIndex", 15);
        PlayerPrefs.SetInt("Point20Option", 0);
        PlayerPrefs.SetInt("Point24BattleNumber", 0);
        PlayerPrefs.SetInt("Point25BattleNumber", 0);
        PlayerPrefs.SetInt("Point27BattleNumber", 0);
        PlayerPrefs.SetInt("HP", 160);
        PlayerPrefs.SetInt("MaxHP", 160);
        PlayerPrefs.SetInt("hasLava", 1);
        PlayerPrefs.SetInt("hasPrediction", 1);
        PlayerPrefs.SetInt("hasShield", 1);
        PlayerPrefs.SetInt("hasPoison", 1);
        PlayerPrefs.SetInt("hasTransform", 1);
        PlayerPrefs.SetInt("hasLucky Draw", 1);
        PlayerPrefs.SetInt("hasDouble Punch", 1);
        PlayerPrefs.SetInt("hasAbsorb", 1);
        PlayerPrefs.SetInt("hasReflection", 1);
        PlayerPrefs.SetInt("hasBrave Lance", 0);
        PlayerPrefs.SetInt("hasSoul Attack", 0);
        PlayerPrefs.SetInt("hasBacktrack", 0);
        PlayerPrefs.SetInt("hasReset", 0);
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Lava", 3);
        PlayerPrefs.SetInt("Prediction", 1);
        PlayerPrefs.SetInt("Shield", 3);
        PlayerPrefs.SetInt("Poison", 3);
        PlayerPrefs.SetInt("Transform", 1);
        PlayerPrefs.SetInt("Double Punch", 3);
        PlayerPrefs.SetInt("Absorb", 3);
        PlayerPrefs.SetInt("Lucky Draw", 1);
        PlayerPrefs.SetInt("Reflection", 1);
        // Values for Brave Lance, Backtrack and Soul Attack are zeroed, but "Reset" is not written
        // and keeps its earlier value.
        PlayerPrefs.SetInt("Brave Lance", 0);
        PlayerPrefs.SetInt("Backtrack", 0);
        PlayerPrefs.SetInt("Soul Attack", 0);
        PlayerPrefs.SetInt("exp", 0);
        PlayerPrefs.SetInt("Level", 5);
        PlayerPrefs.SetInt("Alchemy", 10);
        PlayerPrefs.SetInt("Holy", 10);
        PlayerPrefs.SetInt("Curse", 10);
        SceneManager.LoadScene("First Map");
    }
    /// <summary>
    /// Uses "Start" 4 and "PointIndex" 28, sets every skill flag except hasHeal to 1, with hasHeal
    /// left unwritten, and sets level 7 and 170 HP of 170; no Point counters are written, so they
    /// all keep earlier saved values.
    /// </summary>
    public void TestMap4()
    {
        PlayerPrefs.SetInt("Start", 4);
        PlayerPrefs.SetInt("PointIndex", 28);
        PlayerPrefs.SetInt("HP", 170);
        PlayerPrefs.SetInt("MaxHP", 170);
        PlayerPrefs.SetInt("hasLava", 1);
        PlayerPrefs.SetInt("hasPrediction", 1);
        PlayerPrefs.SetInt("hasShield", 1);
        PlayerPrefs.SetInt("hasPoison", 1);
        PlayerPrefs.SetInt("hasTransform", 1);
        PlayerPrefs.SetInt("hasLucky Draw", 1);
        PlayerPrefs.SetInt("hasDouble Punch", 1);
        PlayerPrefs.SetInt("hasAbsorb", 1);
        PlayerPrefs.SetInt("hasReflection", 1);
        PlayerPrefs.SetInt("hasBrave Lance", 1);
        PlayerPrefs.SetInt("hasSoul Attack", 1);
        PlayerPrefs.SetInt("hasBacktrack", 1);
        PlayerPrefs.SetInt("hasReset", 1);
        PlayerPrefs.SetInt("Heal", 1);
        PlayerPrefs.SetInt("Lava", 3);
        PlayerPrefs.SetInt("Prediction", 1);
        PlayerPrefs.SetInt("Shield", 3);
        PlayerPrefs.SetInt("Poison", 3);
        PlayerPrefs.SetInt("Transform", 1);
        PlayerPrefs.SetInt("Double Punch", 3);
        PlayerPrefs.SetInt("Absorb", 3);
        PlayerPrefs.SetInt("Lucky Draw", 1);
        PlayerPrefs.SetInt("Reflection", 1);
        PlayerPrefs.SetInt("Brave Lance", 3);
        PlayerPrefs.SetInt("Backtrack", 3);
        PlayerPrefs.SetInt("Soul Attack", 3);
        PlayerPrefs.SetInt("Reset", 1);
        PlayerPrefs.SetInt("exp", 0);
        PlayerPrefs.SetInt("Level", 7);
        PlayerPrefs.SetInt("Alchemy", 10);
        PlayerPrefs.SetInt("Holy", 10);
        PlayerPrefs.SetInt("Curse", 10);
        SceneManager.LoadScene("First Map");
    }
    /// <summary>
    /// Same effect as Back: loads the map scene with no key writes.
    /// </summary>
    public void back()
    {
        SceneManager.LoadScene("First Map");
    }
    public void Exit()
    {
        // Application.Quit has no effect inside the Unity Editor, so this closes only a built
        // player.
        Application.Quit();
    }
}
