/*
 * Moves the game's progress between PlayerPrefs and a JSON file named gamesave.save in
 * Application.persistentDataPath, and drives the pause board's confirmation dialog and status
 * panel. Saving copies PlayerPrefs into a Save object and writes it with JsonUtility. Loading
 * reads the file back, writes every field into the same PlayerPrefs keys and switches to the First
 * Map scene, while clearing overwrites the file with fresh-start values. The button handlers only
 * toggle which of Board, CheckBox, StatueBox and the Yes, No and Ok buttons are active and set the
 * dialog text, and each prompt handler shows only the Yes button for its own action.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SaveAndLoad : MonoBehaviour
{
    /// <summary>
    /// Pause menu panel; the prompt handlers hide it while CheckBox or StatueBox is open, and
    /// NoButton or OkStatue show it again.
    /// </summary>
    public GameObject Board;
    /// <summary>
    /// Confirmation dialog; checkText holds its question or result, and while a question is asked
    /// one of YesSave, YesLoad or YesExit is active together with No.
    /// </summary>
    public GameObject CheckBox;
    public GameObject YesSave;
    public GameObject YesLoad;
    public GameObject YesExit;
    public GameObject No;
    /// <summary>
    /// Replaces Yes and No once SaveGame reports success or LoadGame finds no file.
    /// </summary>
    public GameObject OkButton;
    /// <summary>
    /// Status panel filled by CheckStatue and closed by OkStatue.
    /// </summary>
    public GameObject StatueBox;

    public Text checkText;
    public Text statueText;

    /// <summary>
    /// Reads every saved value straight from PlayerPrefs, so the snapshot is whatever the rest of
    /// the game last wrote there, and a key never written reads as 0. The keys must match the ones
    /// LoadGame writes, including spaced skill names such as Lucky Draw and hasDouble Punch; the
    /// plain skill names are also the keys the skill classes read in GetInfo.
    /// </summary>
    Save CreateSaveData()
    {
        Save save = new Save();
        save.start = PlayerPrefs.GetInt("Start");
        save.pointIndex = PlayerPrefs.GetInt("PointIndex");
        // isBack is always written as 0 here, and LoadGame restores it, so a loaded game never
        // resumes a battle's after-dialogue.
        save.isBack = 0;
        // Battle-number and option values for story points are stored under the point number only,
        // and LoadGame maps each back to its full key.
        save.point6 = PlayerPrefs.GetInt("Point6BattleNumber");
        save.point7 = PlayerPrefs.GetInt("Point7BattleNumber");
        save.point8 = PlayerPrefs.GetInt("Point8BattleNumber");
        save.point9 = PlayerPrefs.GetInt("Point9Option");
        save.point10 = PlayerPrefs.GetInt("Point10Option");
        save.point11 = PlayerPrefs.GetInt("Point11Option");
        save.point13 = PlayerPrefs.GetInt("Point13BattleNumber");
        save.point14 = PlayerPrefs.GetInt("Point14Option");
        save.point20 = PlayerPrefs.GetInt("Point20Option");
        save.point24 = PlayerPrefs.GetInt("Point24BattleNumber");
        save.point25 = PlayerPrefs.GetInt("Point25BattleNumber");
        save.point27 = PlayerPrefs.GetInt("Point27BattleNumber");
        save.isPoint26 = PlayerPrefs.GetInt("isPoint26");
        save.isPoint27 = PlayerPrefs.GetInt("isPoint27");

        // The has flags decide whether CheckStatue lists a skill; the plain-named values below are
        // the remaining use counts it shows.
        save.hasHeal = PlayerPrefs.GetInt("hasHeal");
        save.hasLava = PlayerPrefs.GetInt("hasLava");
        save.hasPrediction = PlayerPrefs.GetInt("hasPrediction");
        save.hasShield = PlayerPrefs.GetInt("hasShield");
        save.hasPoison = PlayerPrefs.GetInt("hasPoison");
        save.hasTransform = PlayerPrefs.GetInt("hasTransform");
        save.hasLuckyDraw = PlayerPrefs.GetInt("hasLucky Draw");
        save.hasDoublePunch = PlayerPrefs.GetInt("hasDouble Punch");
        save.hasAbsorb = PlayerPrefs.GetInt("hasAbsorb");
        save.hasReflection = PlayerPrefs.GetInt("hasReflection");
        save.hasBraveLance = PlayerPrefs.GetInt("hasBrave Lance");
        save.hasSoulAttack = PlayerPrefs.GetInt("hasSoul Attack");
        save.hasBacktrack = PlayerPrefs.GetInt("hasBacktrack");
        save.hasReset = PlayerPrefs.GetInt("hasReset");

        save.Heal = PlayerPrefs.GetInt("Heal");
        save.Lava = PlayerPrefs.GetInt("Lava");
        save.Prediction = PlayerPrefs.GetInt("Prediction");
        save.Shield = PlayerPrefs.GetInt("Shield");
        save.Poison = PlayerPrefs.GetInt("Poison");
        save.Transform = PlayerPrefs.GetInt("Transform");
        save.LuckyDraw = PlayerPrefs.GetInt("Lucky Draw");
        save.DoublePunch = PlayerPrefs.GetInt("Double Punch");
        save.Absorb = PlayerPrefs.GetInt("Absorb");
        save.Reflection = PlayerPrefs.GetInt("Reflection");
        save.BraveLance = PlayerPrefs.GetInt("Brave Lance");
        save.SoulAttack = PlayerPrefs.GetInt("Soul Attack");
        save.Backtrack = PlayerPrefs.GetInt("Backtrack");
        save.Reset = PlayerPrefs.GetInt("Reset");

        save.Alchemy = PlayerPrefs.GetInt("Alchemy");
        save.Holy = PlayerPrefs.GetInt("Holy");
        save.Curse = PlayerPrefs.GetInt("Curse");

        // HP and MaxHP are stored as they are; CheckStatue adjusts only the displayed maximum by
        // Point14Option.
        save.HP = PlayerPrefs.GetInt("HP");
        save.MaxHP = PlayerPrefs.GetInt("MaxHP");
        save.exp = PlayerPrefs.GetInt("exp");
        save.level = PlayerPrefs.GetInt("Level");

        return save;
    }

    public void SaveGame()
    {
        Save save = CreateSaveData();

        // JsonUtility writes the serializable fields of Save, and File.WriteAllText replaces any
        // earlier save at the same path; if the write throws, the success text below is never set.
        string json = JsonUtility.ToJson(save);
        File.WriteAllText(Application.persistentDataPath + "/gamesave.save", json);

        // Swaps the Yes and No buttons for Ok to show the result instead of the question.
        checkText.text = "Saved Successfully.";
        YesSave.SetActive(false);
        No.SetActive(false);
        OkButton.SetActive(true);
    }

    /// <summary>
    /// Builds the fresh-start state: start and pointIndex at -2, every point value and has flag at
    /// 0 except Heal, which is owned with one use. It also sets 10 each of Alchemy, Holy and Curse,
    /// 100 of 100 HP, 0 exp and level 1.
    /// </summary>
    public Save ClearData()
    {
        Save save = new Save();
        save.start = -2;
        save.pointIndex = -2;
        save.isBack = 0;
        save.point6 = 0;
        save.point7 = 0;
        save.point8 = 0;
        save.point9 = 0;
        save.point10 = 0;
        save.point11 = 0;
        save.point13 = 0;
        save.point14 = 0;
        save.point20 = 0;
        save.point24 = 0;
        save.point25 = 0;
        save.point27 = 0;
        save.isPoint26 = 0;
        save.isPoint27 = 0;

        save.hasHeal = 1;
        save.hasLava = 0;
        save.hasPrediction = 0;
        save.hasShield = 0;
        save.hasPoison = 0;
        save.hasTransform = 0;
        save.hasLuckyDraw = 0;
        save.hasDoublePunch = 0;
        save.hasAbsorb = 0;
        save.hasReflection = 0;
        save.hasBraveLance = 0;
        save.hasSoulAttack = 0;
        save.hasBacktrack = 0;
        save.hasReset = 0;

        save.Heal = 1;
        save.Lava = 0;
        save.Prediction = 0;
        save.Shield = 0;
        save.Poison = 0;
        save.Transform = 0;
        save.LuckyDraw = 0;
        save.DoublePunch = 0;
        save.Absorb = 0;
        save.Reflection = 0;
        save.BraveLance = 0;
        save.SoulAttack = 0;
        save.Backtrack = 0;
        save.Reset = 0;

        save.Alchemy = 10;
        save.Holy = 10;
        save.Curse = 10;

        save.HP = 100;
        save.MaxHP = 100;
        save.exp = 0;
        save.level = 1;

        return save;
    }

    /// <summary>
    /// Overwrites gamesave.save with the fresh-start state; PlayerPrefs are left unchanged here.
    /// </summary>
    public void Clear()
    {
        Save save = ClearData();

        string json = JsonUtility.ToJson(save);
        File.WriteAllText(Application.persistentDataPath + "/gamesave.save", json);
    }

    public void LoadGame()
    {
        // With no save file, no PlayerPrefs key is written and the scene does not change.
        if (File.Exists(Application.persistentDataPath + "/gamesave.save"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/gamesave.save");
            Save save = JsonUtility.FromJson<Save>(json);

            // Each field returns to the key CreateSaveData read it from, so a save followed by a
            // load restores those keys with their saved values, apart from isBack.
            PlayerPrefs.SetInt("PointIndex", save.pointIndex);
            PlayerPrefs.SetInt("Start", save.start);
            PlayerPrefs.SetInt("isBack", save.isBack);

            PlayerPrefs.SetInt("Point6BattleNumber", save.point6);
            PlayerPrefs.SetInt("Point7BattleNumber", save.point7);
            PlayerPrefs.SetInt("Point9Option", save.point9);
            PlayerPrefs.SetInt("Point8BattleNumber", save.point8);
            PlayerPrefs.SetInt("Point10Option", save.point10);
            PlayerPrefs.SetInt("Point11Option", save.point11);
            PlayerPrefs.SetInt("Point14Option", save.point14);
            PlayerPrefs.SetInt("Point13BattleNumber", save.point13);
            PlayerPrefs.SetInt("Point20Option", save.point20);
            PlayerPrefs.SetInt("Point24BattleNumber", save.point24);
            PlayerPrefs.SetInt("Point25BattleNumber", save.point25);
            PlayerPrefs.SetInt("Point27BattleNumber", save.point27);
            PlayerPrefs.SetInt("isPoint26", save.isPoint26);
            PlayerPrefs.SetInt("isPoint27", save.isPoint27);

            PlayerPrefs.SetInt("hasHeal", save.hasHeal);
            PlayerPrefs.SetInt("hasLava", save.hasLava);
            PlayerPrefs.SetInt("hasPrediction", save.hasPrediction);
            PlayerPrefs.SetInt("hasShield", save.hasShield);
            PlayerPrefs.SetInt("hasPoison", save.hasPoison);
            PlayerPrefs.SetInt("hasTransform", save.hasTransform);
            PlayerPrefs.SetInt("hasLucky Draw", save.hasLuckyDraw);
            PlayerPrefs.SetInt("hasDouble Punch", save.hasDoublePunch);
            PlayerPrefs.SetInt("hasAbsorb", save.hasAbsorb);
            PlayerPrefs.SetInt("hasReflection", save.hasReflection);
            PlayerPrefs.SetInt("hasBrave Lance", save.hasBraveLance);
            PlayerPrefs.SetInt("hasSoul Attack", save.hasSoulAttack);
            PlayerPrefs.SetInt("hasBacktrack", save.hasBacktrack);
            PlayerPrefs.SetInt("hasReset", save.hasReset);

            PlayerPrefs.SetInt("Heal", save.Heal);
            PlayerPrefs.SetInt("Lava", save.Lava);
            PlayerPrefs.SetInt("Prediction", save.Prediction);
            PlayerPrefs.SetInt("Shield", save.Shield);
            PlayerPrefs.SetInt("Poison", save.Poison);
            PlayerPrefs.SetInt("Transform", save.Transform);
            PlayerPrefs.SetInt("Lucky Draw", save.LuckyDraw);
            PlayerPrefs.SetInt("Double Punch", save.DoublePunch);
            PlayerPrefs.SetInt("Absorb", save.Absorb);
            PlayerPrefs.SetInt("Reflection", save.Reflection);
            PlayerPrefs.SetInt("Brave Lance", save.BraveLance);
            PlayerPrefs.SetInt("Soul Attack", save.SoulAttack);
            PlayerPrefs.SetInt("Backtrack", save.Backtrack);
            PlayerPrefs.SetInt("Reset", save.Reset);

            PlayerPrefs.SetInt("HP", save.HP);
            PlayerPrefs.SetInt("MaxHP", save.MaxHP);
            PlayerPrefs.SetInt("Level", save.level);
            PlayerPrefs.SetInt("exp", save.exp);

            PlayerPrefs.SetInt("Alchemy", save.Alchemy);
            PlayerPrefs.SetInt("Holy", save.Holy);
            PlayerPrefs.SetInt("Curse", save.Curse);

            // isMenu is cleared before leaving, so a later LoadGame that finds no file shows its
            // message.
            PlayerPrefs.SetInt("isMenu", 0);
            SceneManager.LoadScene("First Map");
        }
        else if (PlayerPrefs.GetInt("isMenu") == 0)
        {
            // Reached only when isMenu is 0; with no file and any other isMenu value, the dialog
            // is left untouched.
            checkText.text = "No saved data.";
            YesLoad.SetActive(false);
            No.SetActive(false);
            OkButton.SetActive(true);
        }
    }

    public void OpenBoard()
    {
        Board.SetActive(true);
    }

    public void BackGame()
    {
        Board.SetActive(false);
    }

    /// <summary>
    /// Opens the save question with YesSave and No; the other Yes buttons and Ok are hidden so no
    /// button from an earlier prompt remains.
    /// </summary>
    public void SaveButton()
    {
        Board.SetActive(false);
        CheckBox.SetActive(true);
        YesSave.SetActive(true);
        No.SetActive(true);
        OkButton.SetActive(false);
        YesLoad.SetActive(false);
        YesExit.SetActive(false);
        checkText.text = "Do you want to save the game?";
    }

    /// <summary>
    /// Same layout as SaveButton, but with YesLoad as the only Yes button.
    /// </summary>
    public void LoadButton()
    {
        Board.SetActive(false);
        CheckBox.SetActive(true);
        YesSave.SetActive(false);
        YesLoad.SetActive(true);
        YesExit.SetActive(false);
        OkButton.SetActive(false);
        No.SetActive(true);
        checkText.text = "Do you want to load the game?";
    }

    /// <summary>
    /// Closes whichever question is open and returns to the board; button states are reset by the
    /// next prompt handler rather than here.
    /// </summary>
    public void NoButton()
    {
        CheckBox.SetActive(false);
        Board.SetActive(true);
    }

    /// <summary>
    /// Rebuilds the status text from PlayerPrefs on each open, clearing it first so repeated opens
    /// do not append.
    /// </summary>
    public void CheckStatue()
    {
        Board.SetActive(false);
        StatueBox.SetActive(true);
        statueText.text = string.Empty;

        // Point14Option changes only the displayed HP cap: 0 shows the stored values, 1 shows 80%
        // of MaxHP and clamps HP to it, and any other value shows 120% of MaxHP without changing
        // HP.
        if (PlayerPrefs.GetInt("Point14Option") == 0)
        {
            statueText.text += "Level: " + PlayerPrefs.GetInt("Level") + "      HP: " + PlayerPrefs.GetInt("HP") + "/" 
                + PlayerPrefs.GetInt("MaxHP") + "      EXP: " + PlayerPrefs.GetInt("exp") + "/" + ShowEXP() + "\n";
        }
        else if(PlayerPrefs.GetInt("Point14Option") == 1)
        {
            // Example: MaxHP 100 gives max 80; HP 90 is shown as 80/80 and HP 50 as 50/80.
            int max = (int)(PlayerPrefs.GetInt("MaxHP") * 0.8);
            if (PlayerPrefs.GetInt("HP") > max)
            {
                statueText.text += "Level: " + PlayerPrefs.GetInt("Level") + "      HP: " + max + "/"
                    + max + "      EXP: " + PlayerPrefs.GetInt("exp") + "/" + ShowEXP() + "\n";
            }
            else
            {
                statueText.text += "Level: " + PlayerPrefs.GetInt("Level") + "      HP: " + PlayerPrefs.GetInt("HP") + "/"
                    + (int)(PlayerPrefs.GetInt("MaxHP") * 0.8) + "      EXP: " + PlayerPrefs.GetInt("exp") + "/" + ShowEXP() + "\n";
            }
        }
        else
        {
            // Example: MaxHP 100 is shown as 120, and the int cast truncates odd results, so 101
            // gives 121.
            statueText.text += "Level: " + PlayerPrefs.GetInt("Level") + "      HP: " + PlayerPrefs.GetInt("HP") + "/"
                + (int)(PlayerPrefs.GetInt("MaxHP") * 1.2) + "      EXP: " + PlayerPrefs.GetInt("exp") + "/" + ShowEXP() + "\n";
        }
        statueText.text += "Alchemy: " + PlayerPrefs.GetInt("Alchemy") + "      Holy: " + PlayerPrefs.GetInt("Holy") + "      Curse: "
            + PlayerPrefs.GetInt("Curse") + "\n";
        // A skill is listed only when its has flag is exactly 1, together with its remaining uses
        // from the key of the same name.
        if (PlayerPrefs.GetInt("hasHeal") == 1)
        {
            statueText.text += "Heal: " + PlayerPrefs.GetInt("Heal") + "\n";
        }
        if (PlayerPrefs.GetInt("hasPrediction") == 1)
        {
            statueText.text += "Prediction: " + PlayerPrefs.GetInt("Prediction") + "\n";
        }
        if (PlayerPrefs.GetInt("hasLava") == 1)
        {
            statueText.text += "Lava: " + PlayerPrefs.GetInt("Lava") + "\n";
        }
        if (PlayerPrefs.GetInt("hasShield") == 1)
        {
            statueText.text += "Shield: " + PlayerPrefs.GetInt("Shield") + "\n";
        }
        if (PlayerPrefs.GetInt("hasPoison") == 1)
        {
            statueText.text += "Poison: " + PlayerPrefs.GetInt("Poison") + "\n";
        }
        if (PlayerPrefs.GetInt("hasTransform") == 1)
        {
            statueText.text += "Transform: " + PlayerPrefs.GetInt("Transform") + "\n";
        }
        if (PlayerPrefs.GetInt("hasLucky Draw") == 1)
        {
            statueText.text += "Lucky Draw: " + PlayerPrefs.GetInt("Lucky Draw") + "\n";
        }
        if (PlayerPrefs.GetInt("hasDouble Punch") == 1)
        {
            statueText.text += "Double Punch: " + PlayerPrefs.GetInt("Double Punch") + "\n";
        }
        if (PlayerPrefs.GetInt("hasAbsorb") == 1)
        {
            statueText.text += "Absorb: " + PlayerPrefs.GetInt("Absorb") + "\n";
        }
        if (PlayerPrefs.GetInt("hasReflection") == 1)
        {
            statueText.text += "Reflection: " + PlayerPrefs.GetInt("Reflection") + "\n";
        }
        if (PlayerPrefs.GetInt("hasBrave Lance") == 1)
        {
            statueText.text += "Brave Lance: " + PlayerPrefs.GetInt("Brave Lance") + "\n";
        }
        if (PlayerPrefs.GetInt("hasSoul Attack") == 1)
        {
            statueText.text += "Soul Attack: " + PlayerPrefs.GetInt("Soul Attack") + "\n";
        }
        if (PlayerPrefs.GetInt("hasBacktrack") == 1)
        {
            statueText.text += "Backtrack: " + PlayerPrefs.GetInt("Backtrack") + "\n";
        }
        if (PlayerPrefs.GetInt("hasReset") == 1)
        {
            statueText.text += "Reset: " + PlayerPrefs.GetInt("Reset") + "\n";
        }
    }

    /// <summary>
    /// Returns the EXP goal shown for the stored level: 100 per level from 1 to 9, and 1000 for any
    /// other value, including 0, negatives and levels above 9.
    /// </summary>
    public int ShowEXP()
    {
        int max = 0;
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 1:
                max = 100;
                break;
            case 2:
                max = 200;
                break;
            case 3:
                max = 300;
                break;
            case 4:
                max = 400;
                break;
            case 5:
                max = 500;
                break;
            case 6:
                max = 600;
                break;
            case 7:
                max = 700;
                break;
            case 8:
                max = 800;
                break;
            case 9:
                max = 900;
                break;
            default:
                max = 1000;
                break;
        }
        return max;
    }

    public void OkStatue()
    {
        StatueBox.SetActive(false);
        Board.SetActive(true);
    }

    /// <summary>
    /// Opens the return-to-menu question with YesExit as the only Yes button.
    /// </summary>
    public void ExitButton()
    {
        YesExit.SetActive(true);
        YesLoad.SetActive(false);
        YesSave.SetActive(false);
        No.SetActive(true);
        CheckBox.SetActive(true);
        Board.SetActive(false);
        OkButton.SetActive(false);
        checkText.text = "Do you want return to main menu?";
    }

    /// <summary>
    /// Switches to StartMenu without writing the save file.
    /// </summary>
    public void Exit()
    {
        SceneManager.LoadScene("StartMenu");
    }
}
