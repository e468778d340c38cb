/*
 * Tests for the start menu and the commands that leave it. The Play constructor has already
 * started the host in StartMenu on an empty save folder. Each test issues clicks through Do, then
 * checks the scene name, PlayerPrefs values, which objects are active and their text. Host.Start
 * returns to the menu between cases, while PlayerPrefs and the save folder carry over within one
 * test.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The start menu and its entry points, through the host's scenes.
/// </summary>
public class StartTests : Play
{
    [Fact]
    public void NewGamePlaysTheIntroductionThenTheTutorial()
    {
        Assert.Equal("StartMenu", Engine.SceneName);
        Assert.Equal(1, Pref("isMenu"));

        Do("Test.NewGame");
        Assert.Equal("First Map", Engine.SceneName);
        Assert.Equal(0, Pref("isMenu"));
        Assert.Equal(100, Pref("HP"));
        Assert.True(Shown("Introduction"));
        Assert.Equal("Introduction, line 1.", Text("dialogueText"));

        // Three Next commands end the introduction. The tutorial then opens and "Start" is stored
        // as -1.
        Do("BasicDialogueManager.Next", "BasicDialogueManager.Next", "BasicDialogueManager.Next");
        Assert.Equal(-1, Pref("Start"));
        Assert.True(Shown("Tutorial"));
        Assert.True(Shown("TutorialBackground"));
        Assert.Equal("Tutorial, line 1.", Text("dialogueText"));
        Assert.Contains("dialogueText: Tutorial, line 1.", Host.Screen());
    }

    [Fact]
    public void LoadFromTheMenuRestoresTheSaveOrDoesNothingWithoutOne()
    {
        // No save file exists yet, so LoadGame leaves the scene at StartMenu. The check text set
        // by LoadButton stays visible.
        Do("SaveAndLoad.LoadButton", "SaveAndLoad.LoadGame");
        Assert.Equal("StartMenu", Engine.SceneName);
        Assert.Equal("Do you want to load the game?", Text("checkText"));

        // The file goes in the per-test temp folder set by Play. Its keys "pointIndex" and "level"
        // come back as the prefs "PointIndex" and "Level".
        File.WriteAllText(Application.persistentDataPath + "/gamesave.save", "{\"start\":1,\"pointIndex\":3,\"HP\":70,\"MaxHP\":100,\"Alchemy\":4,\"level\":2}");
        Do("SaveAndLoad.LoadGame");
        Assert.Equal("First Map", Engine.SceneName);
        Assert.Equal(3, Pref("PointIndex"));
        Assert.Equal(70, Pref("HP"));
        Assert.Equal(4, Pref("Alchemy"));
        Assert.Equal(2, Pref("Level"));
        Assert.True(Shown("Map1"));
        Assert.True(Shown("Point3"));
    }

    [Fact]
    public void TestEntryPointsOpenTheirPlace()
    {
        var entries = new (string command, string shown, string line)[]
        {
            ("Test.TestTutorial", "Tutorial", "Tutorial, line 1."),
            ("Test.Restart", "Map1", "Opening, line 1."),
            ("Test.TestMap2", "Map2", "Map2Opening, line 1."),
            ("Test.TestMap3", "Map3", "Map3Opening, line 1."),
            ("Test.TestMap4", "LastMap", "LastOpening, line 1."),
        };
        foreach (var entry in entries)
        {
            // Each entry restarts from the menu, so one entry's scene does not affect the next.
            Host.Start();
            Do(entry.command);
            Assert.True(Shown(entry.shown));
            Assert.Equal(entry.line, Text("dialogueText"));
        }

        // A restart after map 3 keeps none of its skills or counters.
        Host.Start();
        Do("Test.TestMap4");
        // This flag is set by hand so the restart below can show it gets cleared.
        PlayerPrefs.SetInt("isPoint26", 1);
        Host.Start();
        Do("Test.Restart");
        Assert.Equal(0, Pref("hasReflection") + Pref("Brave Lance") + Pref("isPoint26"));

        Host.Start();
        // The enemy index is set before TestBattle, which reads it and opens the battle against
        // the Witch with 160 HP.
        Do("Test.EnemyIndex=7", "Test.TestBattle");
        Assert.Equal("Battle", Engine.SceneName);
        Assert.True(Shown("Witch"));
        Assert.Equal(160, Pref("HP"));
        Assert.Contains("Witch appears.", Text("battleText"));
    }

    [Fact]
    public void BackAndExit()
    {
        Do("Test.Back");
        Assert.Equal("First Map", Engine.SceneName);

        Host.Start();
        // The lowercase command is accepted as well and leads to the same scene as "Back".
        Do("Test.back");
        Assert.Equal("First Map", Engine.SceneName);

        Host.Start();
        Do("Test.Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ACommandThatReachesNothingSaysSo()
    {
        // Execute returns a message when a command fails and null on success, which is what Do
        // asserts.
        Assert.Equal("No active Point1Trigger in StartMenu.", Host.Execute("Point1Trigger.TriggerDialogue"));
        Assert.Equal("Unknown command: hello", Host.Execute("hello"));
        Assert.Equal("Bad value: Test.EnemyIndex=abc", Host.Execute("Test.EnemyIndex=abc"));
        Assert.Null(Host.Execute("Test.NewGame"));
    }
}
