/*
 * Drives the story map and the pause board by seeding PlayerPrefs keys, pressing named handlers
 * through Do, and then checking saved values, on-screen text and which objects are shown. Map
 * writes the keys and loads the "First Map" scene, so each check starts from a chosen point in the
 * story. PlayerPrefs values carry over from one Map call to the next, so later steps in a test
 * build on earlier ones unless a key is written again. Branch and Next walk a point's dialogue up
 * to its choice, and BackFromBattle returns a battle to the map so the after-battle dialogue can
 * be checked. Random draws are fixed by assigning a Rolls to UnityEngine.Random.Generator before
 * the trigger is pressed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The story map and pause board jobs, played from their clicks in the host's "First Map" scene
/// with the shipped dialogue data.
/// </summary>
public class MapTests : Play
{
    // Sets the keys, pairs of name and value, then loads the map as a scene change does.
    private void Map(params object[] keys)
    {
        // The arguments must alternate a string name and an int value. The loop steps by two and
        // reads each pair, so Map("Start", 2, "PointIndex", 13) writes Start=2 and then
        // PointIndex=13.
        for (int i = 0; i < keys.Length; i += 2)
        {
            // Both casts are unboxing casts, so a value passed as anything but an int, or a name
            // that is not a string, throws InvalidCastException instead of being converted.
            PlayerPrefs.SetInt((string)keys[i], (int)keys[i + 1]);
        }
        // The keys are written before the load so that the loaded scene sees them. Engine.Run
        // follows at once, so the caller's first assertion runs after the scene has started.
        SceneManager.LoadScene("First Map");
        Engine.Run();
    }

    private void Next(int presses)
    {
        // Zero or a negative count presses nothing.
        for (int i = 0; i < presses; i++)
        {
            Do("BasicDialogueManager.Next");
        }
    }

    // Starts a point's dialogue and presses on until its first choice shows.
    private void Branch(int point, int key, int start)
    {
        // isBack is forced to 0 because a battle started earlier leaves it at 1, and the map then
        // plays an after-battle dialogue on load instead of waiting for a click. In Branch(1, 3,
        // 1), Start is 1, PointIndex is 1 and Point1's dialogue gets three presses.
        Map("Start", start, "PointIndex", point, "isBack", 0);
        Do("Point" + point + "Trigger.TriggerDialogue");
        Next(key);
        // If key does not match the point's branch position, this check fails before any choice is
        // made.
        Assert.True(Shown("button1") && Shown("button2"));
    }

    // A battle ends as a won one does: End goes back to the map.
    private void BackFromBattle()
    {
        // The caller must already be in the Battle scene.
        Assert.Equal("Battle", Engine.SceneName);
        // exp is set to 0 before End so that every return starts from the same experience value.
        PlayerPrefs.SetInt("exp", 0);
        Do("BasicBattleSystem.End");
        Assert.Equal("First Map", Engine.SceneName);
    }

    [Fact]
    public void NewGameRunsThroughTheIntroductionAndTutorialToPoint1()
    {
        // NewGame opens the introduction. Three presses move Start to -1 and show the tutorial
        // with the Teacher.
        Do("Test.NewGame");
        Assert.Equal("Introduction, line 1.", Text("dialogueText"));
        Next(3);
        Assert.Equal(-1, Pref("Start"));
        Assert.Equal("Tutorial, line 1.", Text("dialogueText"));
        Assert.True(Shown("Teacher"));
        Next(5);
        Assert.Equal("Tutorial, line 6.", Text("dialogueText"));
        Next(1);
        // The seventh tutorial press starts the first battle with EnemyIndex 0.
        Assert.Equal("Battle", Engine.SceneName);
        Assert.Equal(0, Pref("EnemyIndex"));

        // Each click is sent to a handler chosen by its name. Names starting with "Tutorial" go to
        // TutorialBattleDialogueManager and the rest go to BasicBattleSystem, so "UseMagic"
        // becomes "BasicBattleSystem.UseMagic".
        string[] tutorial = { "TutorialNext", "TutorialNext", "TutorialNext", "UseMagic", "UseAlchemy", "TutorialNext", "TutorialNext", "TutorialNext", "TutorialNext", "TutorialNext", "TutorialNext", "TutorialNext", "TutorialNext", "UseSkill", "UseHeal", "YesButton" };
        foreach (string click in tutorial)
        {
            Do((click.StartsWith("Tutorial") ? "TutorialBattleDialogueManager." : "BasicBattleSystem.") + click);
        }
        // The number of remaining TutorialNext presses is not fixed, so the loop keeps pressing
        // until the scene name is no longer Battle.
        while (Engine.SceneName == "Battle")
        {
            Do("TutorialBattleDialogueManager.TutorialNext");
        }
        Assert.Equal("Tutorial dialogue2, line 1.", Text("dialogueText"));
        Next(3);
        // After the second tutorial dialogue, Start is 1, Map1 shows and HP is 100.
        Assert.Equal(1, Pref("Start"));
        Assert.True(Shown("Map1"));
        Assert.Equal(100, Pref("HP"));
        Assert.Equal("Opening, line 1.", Text("dialogueText"));
        Next(3);
        // After the opening, Point1 is the open point and the dialogue box and next button are
        // hidden.
        Assert.Equal(1, Pref("PointIndex"));
        Assert.True(Shown("Point1"));
        Assert.False(Shown("DialogueBox") || Shown("nextButton"));
    }

    [Fact]
    public void TheMapShowsWhatStartPointIndexAndTheCountersCallFor()
    {
        // Every counter is reset to 0 before each row. PlayerPrefs keeps values across Map calls,
        // so a counter set in one row would otherwise change what later rows show.
        string[] counters = { "Point6BattleNumber", "Point7BattleNumber", "Point8BattleNumber", "Point13BattleNumber", "Point14Option", "Point25BattleNumber", "Point27BattleNumber", "isPoint26", "isPoint27", "isBack" };
        // Each row pairs the keys passed to Map with the space-separated names expected to be
        // shown, in that order. For example, Start 1, PointIndex 8 and Point6BattleNumber -1 hide
        // Point6 and leave "Map1 Point7 Point8 Point9".
        var rows = new (object[] keys, string shown)[]
        {
            (new object[] { "Start", -2, "PointIndex", -2 }, "Introduction"),
            (new object[] { "Start", -1, "PointIndex", -1 }, "TutorialBackground Tutorial"),
            (new object[] { "Start", 0, "PointIndex", 0 }, "Map1"),
            (new object[] { "Start", 1, "PointIndex", 3 }, "Map1 Point3"),
            (new object[] { "Start", 1, "PointIndex", 6, "Point7BattleNumber", 3, "Point8BattleNumber", 4 }, "Map1 Point6 Point7 Point9"),
            (new object[] { "Start", 1, "PointIndex", 8, "Point6BattleNumber", -1 }, "Map1 Point7 Point8 Point9"),
            (new object[] { "Start", 1, "PointIndex", 0, "Point6BattleNumber", 2, "Point8BattleNumber", 3 }, "Map1 Point7 Point9"),
            (new object[] { "Start", 1, "PointIndex", 9 }, "Map1 Point6 Point7 Point8 Point9"),
            (new object[] { "Start", 2, "PointIndex", 9 }, "Map2 Map2Opening"),
            (new object[] { "Start", 2, "PointIndex", 12 }, "Map2 Point12"),
            (new object[] { "Start", 2, "PointIndex", 13, "Point13BattleNumber", 6 }, "Map2 Point13"),
            (new object[] { "Start", 2, "PointIndex", 13, "Point13BattleNumber", 7 }, "Map2 Point13 Point14"),
            (new object[] { "Start", 2, "PointIndex", 13, "Point13BattleNumber", 7, "Point14Option", 1 }, "Map2 Point13 Point15"),
            (new object[] { "Start", 2, "PointIndex", 14 }, "Map2 Point13 Point14"),
            (new object[] { "Start", 2, "PointIndex", 15 }, "Map2 Point13 Point15"),
            (new object[] { "Start", 3, "PointIndex", 15 }, "Map3 Map3Opening"),
            (new object[] { "Start", 3, "PointIndex", 20 }, "Map3 Point20"),
            (new object[] { "Start", 3, "PointIndex", 24, "Point25BattleNumber", 6, "isPoint26", 1, "isPoint27", 1, "Point27BattleNumber", 5 }, "Map3 Point24 Point26 Point28"),
            (new object[] { "Start", 3, "PointIndex", 25, "isPoint27", 1 }, "Map3 Point24 Point25 Point27 Point28"),
            (new object[] { "Start", 3, "PointIndex", 26 }, "Map3 Point24 Point25 Point26"),
            (new object[] { "Start", 3, "PointIndex", 27, "Point25BattleNumber", 6, "Point27BattleNumber", 5 }, "Map3 Point24 Point27 Point28"),
            (new object[] { "Start", 3, "PointIndex", 28 }, "Map3 Point28"),
            (new object[] { "Start", 4, "PointIndex", 28 }, "LastMap LastOpening"),
            (new object[] { "Start", 4, "PointIndex", 29 }, "LastMap LastPoint"),
            (new object[] { "Start", 4, "PointIndex", 30 }, "LastMap LastOpening"),
            (new object[] { "Start", 4, "PointIndex", 30, "isBack", 1 }, "LastOpening"),
        };
        // These are the objects whose visibility is compared. Anything shown outside this list is
        // not checked.
        string[] places = { "Map1", "Map2", "Map3", "LastMap", "TutorialBackground", "Introduction", "Tutorial", "Map2Opening", "Map3Opening", "LastOpening", "LastPoint" };
        // Enumerable.Range(1, 28) yields 1 through 28, which adds the names Point1 to Point28.
        places = places.Concat(Enumerable.Range(1, 28).Select(i => "Point" + i)).ToArray();
        foreach (var row in rows)
        {
            foreach (string counter in counters)
            {
                PlayerPrefs.SetInt(counter, 0);
            }
            Map(row.keys);
            // The shown names are ordered by where they first appear in the expected string, then
            // joined and compared. A name shown but not expected gets IndexOf -1 and sorts to the
            // front, and an expected name that is missing shortens the result, so either case
            // makes the strings differ.
            Assert.Equal(row.shown, string.Join(" ", places.Where(Shown).OrderBy(row.shown.IndexOf)));
        }
    }

    [Fact]
    public void APointsDialogueShowsLineAfterLineThenOpensTheNextPoint()
    {
        // Alchemy 10 and hasPrediction 0 are seeded so that Point4's rewards can be read as exact
        // values afterwards.
        Map("Start", 1, "PointIndex", 4, "Alchemy", 10, "hasPrediction", 0);
        Do("Point4Trigger.TriggerDialogue");
        // Starting the dialogue leaves PointIndex at 4. It only moves once the dialogue ends.
        Assert.Equal(4, Pref("PointIndex"));
        Assert.Equal("Point 4, line 1.", Text("dialogueText"));
        Assert.Equal("Teacher", Text("nameText"));
        Assert.True(Shown("Teacher") && Shown("DialogueBox") && Shown("nextButton"));
        Next(1);
        Assert.Equal("Point 4, line 2.", Text("dialogueText"));
        Assert.True(Shown("Alice"));
        Assert.False(Shown("Teacher"));
        // The last two presses end Point4's dialogue. Point4 closes, Point5 opens, PointIndex
        // becomes 5, Alchemy goes from 10 to 12 and hasPrediction becomes 1.
        Next(2);
        Assert.False(Shown("DialogueBox") || Shown("Point4"));
        Assert.True(Shown("Point5"));
        Assert.Equal(5, Pref("PointIndex"));
        Assert.Equal(12, Pref("Alchemy"));
        Assert.Equal(1, Pref("hasPrediction"));

        // A press while a line types finishes that line.
        Get<Point5Trigger>().TriggerDialogue();
        Engine.Step();
        Assert.Equal("Po", Text("dialogueText"));
        Get<BasicDialogueManager>().Next();
        Assert.Equal("Point 5, line 1.", Text("dialogueText"));
        Next(1);
        Assert.Equal("Point 5, line 2.", Text("dialogueText"));

        // With Point6BattleNumber 2, loading the map starts Point 6's dialogue without a trigger
        // press. Its three presses add 2 to the Alchemy of 12 kept from Point4, giving 14, and set
        // the counter to -1, which hides Point6.
        Map("Start", 1, "PointIndex", 6, "Point6BattleNumber", 2);
        Assert.Equal("Point 6, line 1.", Text("dialogueText"));
        Next(3);
        Assert.Equal(-1, Pref("Point6BattleNumber"));
        Assert.Equal(14, Pref("Alchemy"));
        Assert.False(Shown("Point6"));
    }

    [Fact]
    public void AChoiceBranchesAtItsKeyThenTheDialogueGoesOnToTheBattle()
    {
        // Holy starts at 10, and choice 1 at Point 1 lowers it to 9.
        PlayerPrefs.SetInt("Holy", 10);
        Branch(1, 3, 1);
        Assert.Equal("Point 1, line 3.", Text("dialogueText"));
        Assert.Equal("Point 1, choice 1.", Text("choiceText1"));
        Assert.Equal("Point 1, choice 2.", Text("choiceText2"));
        // While the choices are shown, the next button is hidden.
        Assert.False(Shown("nextButton"));
        Do("BasicDialogueManager.Choose1");
        Assert.Equal(9, Pref("Holy"));
        Assert.Equal("Point 1 choice 1, line 1.", Text("dialogueText"));
        Assert.True(Shown("nextButton"));
        Assert.False(Shown("button1"));
        Next(2);
        Assert.Equal("Point 1, line 5.", Text("dialogueText"));
        Next(1);
        Assert.Equal("Point 1, line 6.", Text("dialogueText"));
        Next(1);
        Assert.Equal("Battle", Engine.SceneName);
        Assert.Equal(1, Pref("EnemyIndex"));
        // Starting Point 1's battle sets EnemyIndex 1 and isBack 1.
        Assert.Equal(1, Pref("isBack"));

        // With two branch positions, the second pair of choices opens at the second.
        Map("Start", 1, "PointIndex", 1, "isBack", 0);
        Point1Trigger trigger = Get<Point1Trigger>();
        // A new Dialogue keeps the names and lines but sets two branch positions, 1 and 3. A
        // second choice pair is also queued on each branch.
        trigger.dialogue = new Dialogue { names = trigger.dialogue.names, dialogue = trigger.dialogue.dialogue, index = new int[] { 1, 3 } };
        trigger.branch1.Enqueue(trigger.choice2);
        trigger.branch2.Enqueue(trigger.choice1);
        Do("Point1Trigger.TriggerDialogue");
        Next(1);
        Do("BasicDialogueManager.Choose2");
        Next(2);
        Assert.Equal("Point 1, line 3.", Text("dialogueText"));
        Next(1);
        // After Choose2 at the first position and the branch lines, the second pair shows at
        // position 3 with choice 2's text in the first button and choice 1's in the second.
        Assert.True(Shown("button1"));
        Assert.Equal("Point 1, choice 2.", Text("choiceText1"));
        Assert.Equal("Point 1, choice 1.", Text("choiceText2"));
    }

    [Fact]
    public void ChoicesSaveTheirOutcome()
    {
        // Heal is seeded to 1 so that the drop to 0 shows that choice 1 at Point 3 used it.
        PlayerPrefs.SetInt("Heal", 1);
        Branch(3, 4, 1);
        Do("BasicDialogueManager.Choose1");
        Assert.Equal(1, Pref("Point3Choice"));
        Assert.Equal(0, Pref("Heal"));

        // Point 11 is on map 2. Choice 1 records option 1 and fights enemy 6, while choice 2
        // records option 2 and opens Point12.
        Branch(11, 3, 2);
        Do("BasicDialogueManager.Choose1");
        Next(2);
        Assert.Equal(1, Pref("Point11Option"));
        Assert.Equal(6, Pref("EnemyIndex"));
        // Branch reloads the map, so the same point can be played again with the other choice.
        Branch(11, 3, 2);
        Do("BasicDialogueManager.Choose2");
        Next(2);
        Assert.Equal(2, Pref("Point11Option"));
        Assert.True(Shown("Point12"));
        Assert.Equal(12, Pref("PointIndex"));

        // At Point 14, choice 2 stores option 2 as soon as it is chosen, before any further press.
        Branch(14, 3, 2);
        Do("BasicDialogueManager.Choose2");
        Assert.Equal(2, Pref("Point14Option"));

        // Point 17's choice comes only after thirteen presses.
        Branch(17, 13, 3);
        Do("BasicDialogueManager.Choose1");
        Next(2);
        Assert.Equal("Battle", Engine.SceneName);
        Assert.Equal(7, Pref("EnemyIndex"));

        Branch(19, 3, 3);
        Do("BasicDialogueManager.Choose2");
        Next(2);
        Assert.Equal("Battle", Engine.SceneName);
        Assert.Equal(9, Pref("EnemyIndex"));

        // At Point 20, choice 1 fights enemy 10, while choice 2 opens Point23 and sets PointIndex
        // 23.
        Branch(20, 3, 3);
        Do("BasicDialogueManager.Choose1");
        Next(2);
        Assert.Equal(10, Pref("EnemyIndex"));
        Branch(20, 3, 3);
        Do("BasicDialogueManager.Choose2");
        Next(2);
        Assert.True(Shown("Point23"));
        Assert.Equal(23, Pref("PointIndex"));
    }

    [Fact]
    public void Point9RefusedClosesTheBoxAndAskedAgainFightsTheDragon()
    {
        // Point9Option is reset so the first visit plays the dialogue that has a choice after one
        // press.
        PlayerPrefs.SetInt("Point9Option", 0);
        Branch(9, 1, 1);
        // Refusing records option 2 and closes the box, and the scene stays on the map.
        Do("BasicDialogueManager.Choose2");
        Next(2);
        Assert.Equal(2, Pref("Point9Option"));
        Assert.False(Shown("DialogueBox") || Shown("nextButton"));
        Assert.Equal("First Map", Engine.SceneName);

        // With option 2 stored, a new trigger plays dialogue3. Its choice comes after four
        // presses, and choice 1 fights enemy 4 and stores option 1.
        Do("Point9Trigger.TriggerDialogue");
        Assert.Equal("Point 9 dialogue3, line 1.", Text("dialogueText"));
        Next(4);
        Do("BasicDialogueManager.Choose1");
        Next(2);
        Assert.Equal("Battle", Engine.SceneName);
        Assert.Equal(4, Pref("EnemyIndex"));
        Assert.Equal(1, Pref("Point9Option"));
    }

    [Fact]
    public void Point10DrawsBetweenTheDragonAndTheTeddyBear()
    {
        // The draw is fixed with Rolls(10). Choice 1 then plays special1 and its single press
        // starts the battle with EnemyIndex 4.
        UnityEngine.Random.Generator = new Rolls(10);
        Branch(10, 3, 2);
        Do("BasicDialogueManager.Choose1");
        Assert.Equal("Point 10 special1, line 1.", Text("dialogueText"));
        Next(1);
        Assert.Equal("Battle", Engine.SceneName);
        Assert.Equal(4, Pref("EnemyIndex"));

        UnityEngine.Random.Generator = new Rolls(90);
        // The key name contains a space. It is reset so the later value of 1 can only come from
        // this run.
        PlayerPrefs.SetInt("hasLucky Draw", 0);
        Branch(10, 3, 2);
        Do("BasicDialogueManager.Choose1");
        Assert.Equal("Point 10 special2, line 1.", Text("dialogueText"));
        // Under Rolls(90), special2's three presses set EnemyIndex 5 and then show special3
        // instead of changing scene. Three more presses set hasLucky Draw, open Point11 and set
        // PointIndex 11.
        Next(3);
        Assert.Equal(5, Pref("EnemyIndex"));
        Assert.Equal("Point 10 special3, line 1.", Text("dialogueText"));
        Next(3);
        Assert.Equal(1, Pref("hasLucky Draw"));
        Assert.True(Shown("Point11"));
        Assert.Equal(11, Pref("PointIndex"));

        Branch(10, 3, 2);
        Do("BasicDialogueManager.Choose2");
        Next(2);
        Assert.Equal("Point 10, line 5.", Text("dialogueText"));
        Next(7);
        Assert.Equal("Battle", Engine.SceneName);
        Assert.Equal(5, Pref("EnemyIndex"));
        Assert.Equal(2, Pref("Point10Option"));

        // special2's own branch position counts from its first line.
        UnityEngine.Random.Generator = new Rolls(90);
        Branch(10, 3, 2);
        Point10Trigger trigger = Get<Point10Trigger>();
        // special2 gets a branch position of 2. The buttons show two presses after Choose1, so the
        // position counts within special2 from its first line.
        trigger.special2 = new Dialogue { names = trigger.special2.names, dialogue = trigger.special2.dialogue, index = new int[] { 2 } };
        Do("BasicDialogueManager.Choose1");
        Next(2);
        Assert.True(Shown("button1"));
    }

    [Fact]
    public void ClickedPointsStartBattlesAndTheAfterBattleDialogueFollows()
    {
        // Each row gives the point, the Start map value, the point's battle counter, its seeded
        // count and the expected enemy. A single trigger press goes straight to battle, raises the
        // counter by one and keeps PointIndex. For example, Point 13 at count 3 fights enemy 5 and
        // leaves the counter at 4.
        var clicks = new (int point, int start, string counter, int count, int enemy)[]
        {
            (6, 1, "Point6BattleNumber", 0, 1),
            (7, 1, "Point7BattleNumber", 0, 3),
            (8, 1, "Point8BattleNumber", 0, 2),
            (13, 2, "Point13BattleNumber", 3, 5),
            (24, 3, "Point24BattleNumber", 1, 9),
            (25, 3, "Point25BattleNumber", 1, 8),
            (27, 3, "Point27BattleNumber", 1, 10),
        };
        foreach (var click in clicks)
        {
            Map("Start", click.start, "PointIndex", click.point, click.counter, click.count);
            Do("Point" + click.point + "Trigger.TriggerDialogue");
            Assert.Equal("Battle", Engine.SceneName);
            Assert.Equal(click.enemy, Pref("EnemyIndex"));
            Assert.Equal(click.count + 1, Pref(click.counter));
            Assert.Equal(click.point, Pref("PointIndex"));
        }

        // Point3Choice 0 and full HP are seeded. Choice 1 at Point 3 then leads to a battle with
        // enemy 2 and leaves HP at 110.
        Map("Start", 1, "PointIndex", 3, "isBack", 0, "HP", 100, "MaxHP", 100, "Level", 1, "Point3Choice", 0);
        Do("Point3Trigger.TriggerDialogue");
        Next(4);
        Do("BasicDialogueManager.Choose1");
        Next(2);
        Next(3);
        Assert.Equal(2, Pref("EnemyIndex"));
        Assert.Equal(110, Pref("HP"));
        BackFromBattle();
        // Returning from the battle plays Point 3's dialogue2, and Point3Choice reads 0 again.
        Assert.Equal("Point 3 dialogue2, line 1.", Text("dialogueText"));
        Assert.Equal(0, Pref("Point3Choice"));
        Next(3);
        Assert.True(Shown("Point4"));
        Assert.Equal(4, Pref("PointIndex"));
    }

    [Fact]
    public void Point13RepeatsWithItsEventsThenOpensPoint14()
    {
        // Point 13 is visited seven times. Each visit raises Point13BattleNumber by one, and the
        // roll set for that visit selects what plays.
        Map("Start", 2, "PointIndex", 13, "Point13BattleNumber", 0, "Alchemy", 10, "HP", 50, "MaxHP", 100, "Level", 1);
        int[] rolls = { 0, 5, 15, 0, 25, 0, 0 };
        string[] plays = { "Point 13, line 1.", "Point 13 special1, line 1.", "Point 13 special2, line 1.", "Battle", "Point 13 special3, line 1.", "Battle", "Point 13 dialogue2, line 1." };
        for (int visit = 0; visit < plays.Length; visit++)
        {
            UnityEngine.Random.Generator = new Rolls(rolls[visit]);
            Do("Point13Trigger.TriggerDialogue");
            Assert.Equal(visit + 1, Pref("Point13BattleNumber"));
            if (plays[visit] == "Battle")
            {
                BackFromBattle();
                continue;
            }
            Assert.Equal(plays[visit], Text("dialogueText"));
            // Each dialogue play here ends after three presses.
            Next(3);
            if (visit == 1)
            {
                Assert.Equal(12, Pref("Alchemy"));
            }
            else if (visit == 2)
            {
                Assert.Equal(100, Pref("HP"));
            }
            else if (visit == 4)
            {
                Assert.Equal(10, Pref("Alchemy"));
            }
        }
        Assert.True(Shown("Point14"));
        Assert.Equal(14, Pref("PointIndex"));

        // Map writes only the counter, so Start and PointIndex keep the values left by the loop.
        // Roll 35 at counter 1 fights enemy 1.
        UnityEngine.Random.Generator = new Rolls(35);
        Map("Point13BattleNumber", 1);
        Do("Point13Trigger.TriggerDialogue");
        Assert.Equal(1, Pref("EnemyIndex"));
    }

    [Fact]
    public void Points24To27RepeatAndUnlockTheNext()
    {
        Map("Start", 3, "PointIndex", 24, "Point24BattleNumber", 0, "HP", 50, "MaxHP", 100, "Level", 1);
        // Visits 1, 3 and 5 are battles. Visit 3 uses roll 15 and fights enemy 1, and the other
        // two fight enemy 9. The seventh visit plays dialogue2, opens Point26 and sets isPoint26.
        int[] rolls = { 0, 0, 0, 15, 5, 95, 0 };
        string[] plays = { "Point 24, line 1.", "Battle", "Point 24 special1, line 1.", "Battle", "Point 24 special1, line 1.", "Battle", "Point 24 dialogue2, line 1." };
        for (int visit = 0; visit < plays.Length; visit++)
        {
            UnityEngine.Random.Generator = new Rolls(rolls[visit]);
            Do("Point24Trigger.TriggerDialogue");
            if (plays[visit] == "Battle")
            {
                Assert.Equal(visit == 3 ? 1 : 9, Pref("EnemyIndex"));
                BackFromBattle();
                continue;
            }
            Assert.Equal(plays[visit], Text("dialogueText"));
            Next(3);
        }
        Assert.Equal(100, Pref("HP"));
        Assert.True(Shown("Point26"));
        Assert.Equal(1, Pref("isPoint26"));
        Assert.Equal(26, Pref("PointIndex"));

        // Point26's dialogue leads to enemy 10. Its after-battle dialogue then opens both Point27
        // and Point28 and sets isPoint27.
        Do("Point26Trigger.TriggerDialogue");
        Next(3);
        Assert.Equal(10, Pref("EnemyIndex"));
        BackFromBattle();
        Assert.Equal("Point 26 dialogue2, line 1.", Text("dialogueText"));
        Next(3);
        Assert.True(Shown("Point27") && Shown("Point28"));
        Assert.Equal(1, Pref("isPoint27"));

        // No Rolls is assigned here, so the generator still holds the Rolls(0) from the last
        // Point24 visit. Visits 1 to 4 fight enemy 8, and the first and last play dialogue, which
        // raises Alchemy from 10 to 13 and closes Point25.
        Map("Point25BattleNumber", 0, "Alchemy", 10);
        for (int visit = 0; visit < 6; visit++)
        {
            Do("Point25Trigger.TriggerDialogue");
            if (visit > 0 && visit < 5)
            {
                Assert.Equal(8, Pref("EnemyIndex"));
                BackFromBattle();
                continue;
            }
            Next(3);
        }
        Assert.Equal(13, Pref("Alchemy"));
        Assert.False(Shown("Point25"));

        // Point27 follows the same pattern over five visits. Visits 1 to 3 are battles, and the
        // fifth closes Point27 and moves PointIndex to 28.
        Map("PointIndex", 27, "Point27BattleNumber", 0);
        for (int visit = 0; visit < 5; visit++)
        {
            Do("Point27Trigger.TriggerDialogue");
            if (visit > 0 && visit < 4)
            {
                BackFromBattle();
                continue;
            }
            Next(3);
        }
        Assert.False(Shown("Point27"));
        Assert.Equal(28, Pref("PointIndex"));
    }

    [Fact]
    public void TheMapsChangeAfterPoints9_15And28AndTheLastBattleEndsTheGame()
    {
        // isBack 1 with Point9Option 1 makes the load play Point 9's dialogue2 directly. It ends
        // with Start 2, the Map2 opening and Point10.
        Map("Start", 1, "PointIndex", 9, "isBack", 1, "Point9Option", 1);
        Assert.Equal("Point 9 dialogue2, line 1.", Text("dialogueText"));
        Next(3);
        Assert.Equal(2, Pref("Start"));
        Assert.True(Shown("Map2") && Shown("Map2Opening"));
        Assert.Equal("Map2Opening, line 1.", Text("dialogueText"));
        Next(3);
        Assert.True(Shown("Point10"));
        Assert.Equal(10, Pref("PointIndex"));

        // Point 15 reaches its battle with enemy 7 after eleven presses. Its dialogue2 leads to
        // the Map3 opening and then Point16.
        Map("Start", 2, "PointIndex", 15, "HP", 100, "MaxHP", 100, "Level", 1);
        Do("Point15Trigger.TriggerDialogue");
        Next(11);
        Assert.Equal(7, Pref("EnemyIndex"));
        BackFromBattle();
        Assert.Equal("Point 15 dialogue2, line 1.", Text("dialogueText"));
        Next(3);
        Assert.True(Shown("Map3") && Shown("Map3Opening"));
        Next(3);
        Assert.True(Shown("Point16"));
        Assert.Equal(16, Pref("PointIndex"));

        // Point 28 fights enemy 11. The dialogue after that battle leads to LastMap, LastOpening
        // and LastPoint with PointIndex 29.
        Map("Start", 3, "PointIndex", 28);
        Do("Point28Trigger.TriggerDialogue");
        Next(3);
        Assert.Equal(11, Pref("EnemyIndex"));
        BackFromBattle();
        Next(3);
        Assert.True(Shown("LastMap") && Shown("LastOpening"));
        Assert.Equal("LastOpening, line 1.", Text("dialogueText"));
        Next(3);
        Assert.True(Shown("LastPoint"));
        Assert.Equal(29, Pref("PointIndex"));

        // HP is lowered to 20 first, so the 100 read after three presses shows that the last point
        // restored it.
        PlayerPrefs.SetInt("HP", 20);
        Do("LastPointTrigger.TriggerDialogue");
        Next(3);
        Assert.Equal(12, Pref("EnemyIndex"));
        Assert.Equal(30, Pref("PointIndex"));
        Assert.Equal(100, Pref("HP"));
        BackFromBattle();
        // After the last battle, LastMap is hidden and the closing dialogue ends in the StartMenu
        // scene.
        Assert.False(Shown("LastMap"));
        Assert.Equal("LastOpening dialogue2, line 1.", Text("dialogueText"));
        Next(3);
        Assert.Equal("StartMenu", Engine.SceneName);
    }

    [Fact]
    public void ThePauseBoardSavesLoadsShowsStatusAndExits()
    {
        // These values are the ones the status text and the save and load checks read later.
        Map("Start", 1, "PointIndex", 3, "HP", 70, "MaxHP", 100, "Level", 2, "exp", 50, "Alchemy", 4, "Holy", 10, "Curse", 10, "hasHeal", 1, "Heal", 1, "Point14Option", 0);
        Do("SaveAndLoad.OpenBoard");
        Assert.True(Shown("Board"));
        Do("SaveAndLoad.BackGame");
        Assert.False(Shown("Board"));

        // Do is given two names here: the board is opened and then Save is pressed.
        Do("SaveAndLoad.OpenBoard", "SaveAndLoad.SaveButton");
        Assert.True(Shown("CheckBox") && Shown("YesSave") && Shown("No"));
        Assert.Equal("Do you want to save the game?", Text("checkText"));
        Do("SaveAndLoad.SaveGame");
        Assert.Equal("Saved Successfully.", Text("checkText"));
        Assert.True(Shown("OkButton"));
        Assert.False(Shown("YesSave"));
        // SaveGame writes gamesave.save under Application.persistentDataPath.
        Assert.True(File.Exists(Application.persistentDataPath + "/gamesave.save"));
        // NoButton closes only the check box and leaves the board open.
        Do("SaveAndLoad.NoButton");
        Assert.False(Shown("CheckBox"));
        Assert.True(Shown("Board"));

        Do("SaveAndLoad.CheckStatue");
        Assert.True(Shown("StatueBox"));
        // The EXP target for level 2 is 200, matching ShowEXP's level times 100. Heal is listed
        // because hasHeal is 1.
        Assert.Equal("Level: 2      HP: 70/100      EXP: 50/200\nAlchemy: 4      Holy: 10      Curse: 10\nHeal: 1\n", Text("statueText"));
        Do("SaveAndLoad.OkStatue");
        Assert.False(Shown("StatueBox"));

        // PointIndex and HP are changed after saving, so LoadGame must restore the saved 3 and 70.
        PlayerPrefs.SetInt("PointIndex", 5);
        PlayerPrefs.SetInt("HP", 10);
        Do("SaveAndLoad.LoadButton");
        Assert.Equal("Do you want to load the game?", Text("checkText"));
        Do("SaveAndLoad.LoadGame");
        Assert.Equal(3, Pref("PointIndex"));
        Assert.Equal(70, Pref("HP"));
        Assert.Equal(4, Pref("Alchemy"));
        Assert.True(Shown("Point3"));

        // After Clear, loading starts a new game with Start -2, HP 100 and the introduction.
        Do("SaveAndLoad.Clear");
        Do("SaveAndLoad.LoadGame");
        Assert.Equal(-2, Pref("Start"));
        Assert.Equal(100, Pref("HP"));
        Assert.Equal("Introduction, line 1.", Text("dialogueText"));

        // With the save file deleted, a load shows "No saved data." with only the OK button.
        File.Delete(Application.persistentDataPath + "/gamesave.save");
        Do("SaveAndLoad.LoadButton", "SaveAndLoad.LoadGame");
        Assert.Equal("No saved data.", Text("checkText"));
        Assert.False(Shown("YesLoad"));
        Assert.True(Shown("OkButton"));

        Do("SaveAndLoad.ExitButton");
        Assert.True(Shown("YesExit"));
        Assert.Equal("Do you want return to main menu?", Text("checkText"));
        Do("SaveAndLoad.Exit");
        Assert.Equal("StartMenu", Engine.SceneName);
    }

    [Fact]
    public void LoadingClearsAStaleIsBackSoThePointsBattleIsNotSkipped()
    {
        // The game is saved on map 2 at Point15. isBack is then set to 1, and LoadGame must clear
        // it back to 0 and show Point15 with no dialogue box open.
        Map("Start", 2, "PointIndex", 15);
        Do("SaveAndLoad.SaveGame");
        PlayerPrefs.SetInt("isBack", 1);
        Do("SaveAndLoad.LoadGame");
        Assert.Equal(0, Pref("isBack"));
        Assert.True(Shown("Point15"));
        Assert.False(Shown("DialogueBox"));
    }

    [Fact]
    public void TheStatusTextCapsHPByThePoint14OptionAndShowsTheExpNeeded()
    {
        Map("Start", 1, "PointIndex", 3, "HP", 90, "MaxHP", 100, "Level", 1, "exp", 0);
        // Point14Option 0 keeps MaxHP 100. Option 1 shows a maximum of 80 with HP 90 shown as 80,
        // and option 2 shows 120.
        string[] shown = { "HP: 90/100", "HP: 80/80", "HP: 90/120" };
        for (int option = 0; option < 3; option++)
        {
            PlayerPrefs.SetInt("Point14Option", option);
            Do("SaveAndLoad.CheckStatue");
            Assert.Contains(shown[option], Text("statueText"));
        }
        PlayerPrefs.SetInt("Point14Option", 1);
        PlayerPrefs.SetInt("HP", 70);
        Do("SaveAndLoad.CheckStatue");
        // HP 70 is already below the reduced maximum of 80, so it is shown unchanged.
        Assert.Contains("HP: 70/80", Text("statueText"));

        SaveAndLoad board = Get<SaveAndLoad>();
        // ShowEXP gives level times 100 up to level 10. Level 12 still needs 1000.
        var needs = new Dictionary<int, int> { { 1, 100 }, { 5, 500 }, { 9, 900 }, { 10, 1000 }, { 12, 1000 } };
        foreach (var need in needs)
        {
            PlayerPrefs.SetInt("Level", need.Key);
            Assert.Equal(need.Value, board.ShowEXP());
        }
    }
}
