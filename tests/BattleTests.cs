/*
 * Plays battles through command strings in the host's form and checks the screen objects, player
 * prefs and animator values they leave. Most tests restart through Battle or Host.Start. Battle
 * swaps the shared random generator for a Rolls built from the test's numbers. Magic and Skill
 * expand into the buttons a player would press, with page tracking the skill list. Expected
 * numbers follow the level-5 figures: a win deals 35, the Ghost hits for 45, and a draw deals 80%
 * each way, 28 and 36.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The battle jobs, played from their buttons in the host's "Battle" scene. Most battles are
/// entered as Test.TestBattle enters them: level 5 (damage 35), 160 HP, every skill owned.
/// </summary>
public class BattleTests : Play
{
    /// <summary>
    /// Kept across Skill calls in one test. Skill assumes the list reopens on the page the previous
    /// Skill left it: after Skill("Heal", 0), Skill("Absorb", 2) scrolls down twice, and a later
    /// Skill(…, 4) twice more.
    /// </summary>
    private int page;

    // Enters the battle against enemy index, with the enemy's rolls decided by the test.
    private void Battle(int enemy, params int[] rolls)
    {
        // Generator is static, so it is replaced before Host.Start; every later Range call in the
        // test draws from these rolls.
        UnityEngine.Random.Generator = new Rolls(rolls);
        Host.Start();
        // EnemyIndex is set on StartMenu's active Test component as a "Type.field=value" command,
        // then its TestBattle method runs.
        Do("Test.EnemyIndex=" + enemy, "Test.TestBattle");
    }

    private void Magic(string magic)
    {
        // One magic round: player menu, magic cards, then the named card, so Magic("Holy") ends
        // with UseHoly.
        Do("BasicBattleSystem.PlayerMenu", "BasicBattleSystem.UseMagic", "BasicBattleSystem.Use" + magic);
    }

    // Opens the skill list, scrolls to the skill's page and confirms it.
    private void Skill(string skill, int onPage)
    {
        // Scroll commands are sent whether or not the Up or Down button is shown.
        Do("BasicBattleSystem.PlayerMenu", "BasicBattleSystem.UseSkill");
        for (; page < onPage; page++)
        {
            Do("BasicBattleSystem.ScrollDown");
        }
        for (; page > onPage; page--)
        {
            Do("BasicBattleSystem.ScrollUp");
        }
        // Use<skill> only opens the info box; YesButton is what plays the skill.
        Do("BasicBattleSystem.Use" + skill, "BasicBattleSystem.YesButton");
    }

    private static BasicBattleSystem BattleSystem
    {
        get { return Get<BasicBattleSystem>(); }
    }

    [Fact]
    public void EachEnemyIsSetUpWithItsRulesMusicAndBackground()
    {
        // The three arrays run parallel by enemy index 0 to 12. A backgrounds entry of -1 means
        // the "bg" value was never set.
        string[] enemies = { "Teacher", "Slime", "Skeleton", "Bat", "Dragon", "TeddyBear", "Rabbit", "Witch", "Knight", "Ghost", "Sandglass", "TimeKeeper", "EvilWizard" };
        string[] rules = { "TutorialBattle", "SpecificBattle", "SkeletonBattle", "BatBattle", "DragonBattle", "SpecificBattle", "SpecificBattle", "WitchBattle", "SpecificBattle", "SpecificBattle", "SpecificBattle", "TimeKeeperBattle", "LastBattle" };
        int[] backgrounds = { -1, 1, 1, 0, 1, 2, 2, 2, 3, 3, 3, 3, 4 };
        for (int i = 0; i < enemies.Length; i++)
        {
            Host.Start();
            Do("Test.EnemyIndex=" + i, "Test.TestBattle");
            BasicEnemy enemy = BattleSystem.enemy;
            Assert.Same(Object(enemies[i]), enemy.gameObject);
            Assert.Same(Object(rules[i]), BattleSystem.battletype.gameObject);
            Assert.True(Shown(enemies[i]) && Shown(rules[i]) && Shown("Player") && Shown("BattleSystem"));
            // Index 0, the Teacher's tutorial, plays bgm1, index 12 bgm3, and every other enemy
            // bgm2. The loop checks that only that one plays.
            string music = i == 0 ? "bgm1" : i == 12 ? "bgm3" : "bgm2";
            foreach (string bgm in new string[] { "bgm1", "bgm2", "bgm3" })
            {
                Assert.Equal(bgm == music, Object(bgm).GetComponent<AudioSource>().isPlaying);
            }
            Assert.Equal(backgrounds[i], Animator("background").Values.TryGetValue("bg", out int bg) ? bg : -1);
            Assert.Equal(enemy.GetHP() + "/" + enemy.GetMaxHP(), Text("EnemyHPText"));
            // Only the Witch, index 7, changes the player's maximum: 128 is 80% of 160.
            Assert.Equal(i == 7 ? "128/128" : "160/160", Text("PlayerHPText"));
            Assert.Equal(1f, Object("PlayerHP").GetComponent<UnityEngine.UI.Image>().fillAmount);
            // The tutorial battle, index 0, has neither Help nor the opening battle text.
            Assert.Equal(i != 0, Shown("Help"));
            if (i > 0)
            {
                Assert.Equal(enemy.GetName() + " appears.\nBattle starts.", Text("battleText"));
                Assert.True(Shown("next"));
            }
        }
    }

    [Fact]
    public void AMagicRoundPlaysTheCardAgainstTheEnemy()
    {
        // Ghost, index 9, with the single roll 10, which the battle text shows as the Ghost
        // playing Alchemy.
        Battle(9, 10);
        Do("BasicBattleSystem.PlayerMenu");
        Assert.True(Shown("Magic") && Shown("Skill") && Shown("GiveUp"));
        Assert.False(Shown("next"));
        // Opening the player menu hides next and clears the battle text.
        Assert.Equal("", Text("battleText"));

        Do("BasicBattleSystem.UseMagic");
        Assert.True(Shown("Alchemy") && Shown("Holy") && Shown("Curse") && Shown("Back1"));
        // The card count comes from the Alchemy pref; playing one brings it from 10 to 9.
        Assert.Equal("Alchemy: 10", Text("AlchemyText"));
        Do("BasicBattleSystem.BackMagic");
        Assert.False(Shown("Alchemy") || Shown("Back1"));
        Assert.True(Shown("Magic"));

        Do("BasicBattleSystem.UseMagic", "BasicBattleSystem.UseAlchemy");
        Assert.Equal(9, Pref("Alchemy"));
        // Alchemy against Alchemy is a draw: 35 × 0.8 = 28 leaves the Ghost 92 of 120, and 45 ×
        // 0.8 = 36 leaves the player 124 of 160.
        Assert.Equal("You used Alchemy\nGhost used Alchemy\nGhost -28 HP, You -36 HP.\n", Text("battleText"));
        Assert.Equal("124/160", Text("PlayerHPText"));
        Assert.Equal("92/120", Text("EnemyHPText"));
        // Each bar's fill is current over maximum HP: 124/160 = 0.775.
        Assert.Equal(124f / 160f, Object("PlayerHP").GetComponent<UnityEngine.UI.Image>().fillAmount);
        Assert.Equal(92f / 120f, Object("EnemyHP").GetComponent<UnityEngine.UI.Image>().fillAmount);
        Assert.Contains("whichCardChosen=4", Animator("CardAnimation").Changes);
        Assert.Contains("whichCardChosen=4", Animator("EnemyCardAnimation").Changes);
        Assert.Contains("whatHappen=3", Animator("HPAnimation").Changes);
        Assert.True(Shown("next"));
        // Changes still holds the 4, but the last value set is 0, so the card animator was reset
        // after the round.
        Assert.Equal(0, Animator("CardAnimation").Values["whichCardChosen"]);

        // With no Alchemy cards left, playing one does nothing: the text stays empty and turn
        // stays 2, one round after the start.
        PlayerPrefs.SetInt("Alchemy", 0);
        Do("BasicBattleSystem.PlayerMenu", "BasicBattleSystem.UseMagic", "BasicBattleSystem.UseAlchemy");
        Assert.Equal("", Text("battleText"));
        Assert.Equal(2, BattleSystem.turn);
    }

    [Fact]
    public void TheSkillListShowsTheOwnedSkillsAPageAtATime()
    {
        // No rolls are given, as no round is played.
        Battle(9);
        Do("BasicBattleSystem.PlayerMenu", "BasicBattleSystem.UseSkill");
        // Page 0 shows Heal, Lava and Prediction with Down but no Up, and the skill list hides the
        // Magic button.
        Assert.True(Shown("Heal") && Shown("Lava") && Shown("Prediction") && Shown("Down") && Shown("Back2"));
        Assert.False(Shown("Magic") || Shown("Up"));

        Do("BasicBattleSystem.ScrollDown");
        Assert.True(Shown("Shield") && Shown("Poison") && Shown("DragonTransform") && Shown("Up"));
        Assert.False(Shown("Heal"));
        // Four more downs reach the last page, where Down hides; one up from there lands on
        // Reflection, BraveLance and SoulAttack.
        Do("BasicBattleSystem.ScrollDown", "BasicBattleSystem.ScrollDown", "BasicBattleSystem.ScrollDown", "BasicBattleSystem.ScrollDown");
        Assert.True(Shown("Backtrack") && Shown("Reset"));
        Assert.False(Shown("Down") || Shown("SoulAttack"));

        Do("BasicBattleSystem.ScrollUp");
        Assert.True(Shown("Reflection") && Shown("BraveLance") && Shown("SoulAttack") && Shown("Down"));
        Assert.False(Shown("Backtrack"));

        Do("BasicBattleSystem.BackSkill");
        Assert.False(Shown("Reflection") || Shown("Up") || Shown("Down") || Shown("Back2"));
        Assert.True(Shown("Magic") && Shown("Skill") && Shown("GiveUp"));
        // After BackSkill the list reopens on the first page.
        Do("BasicBattleSystem.UseSkill");
        Assert.True(Shown("Heal"));
    }

    [Fact]
    public void DownShowsOnlyWhenTheNextPageHasAnOwnedSkill()
    {
        // The prefs are written before the Battle scene loads: level 1, 100 of 100 HP, and only
        // Heal and Transform owned.
        PlayerPrefs.SetInt("EnemyIndex", 9);
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("HP", 100);
        PlayerPrefs.SetInt("MaxHP", 100);
        PlayerPrefs.SetInt("hasHeal", 1);
        PlayerPrefs.SetInt("hasTransform", 1);
        SceneManager.LoadScene("Battle");
        Engine.Run();
        Do("BasicBattleSystem.UseSkill");
        Assert.True(Shown("Heal"));
        // Down stays hidden while only Heal and Transform are owned. Once hasPoison is set,
        // reopening the list shows Down.
        Assert.False(Shown("Lava") || Shown("Down"));

        PlayerPrefs.SetInt("hasPoison", 1);
        Do("BasicBattleSystem.BackSkill", "BasicBattleSystem.UseSkill");
        Assert.True(Shown("Down"));
    }

    [Fact]
    public void ASkillOpensItsInfoAndYesPlaysIt()
    {
        // Roll 60, which the battle text later shows as the Ghost playing Holy.
        Battle(9, 60);
        Do("BasicBattleSystem.PlayerMenu", "BasicBattleSystem.UseSkill", "BasicBattleSystem.UseHeal");
        Assert.True(Shown("InfoBox") && Shown("Yes") && Shown("No"));
        Assert.False(Shown("Ok") || Shown("Back2"));
        Assert.Equal(new Heal().GetInfo(), Text("InfoText"));
        Do("BasicBattleSystem.NoButton");
        Assert.False(Shown("InfoBox"));
        Assert.True(Shown("Back2"));

        // A skill with no uses left opens the info box with only Ok, no Yes or No.
        PlayerPrefs.SetInt("Lava", 0);
        Do("BasicBattleSystem.UseLava");
        Assert.True(Shown("Ok"));
        Assert.False(Shown("Yes") || Shown("No"));
        Do("BasicBattleSystem.OkButton");
        Assert.False(Shown("InfoBox"));

        Do("BasicBattleSystem.UseHeal", "BasicBattleSystem.YesButton");
        // Heal's last use is spent (pref 0) and its button hides.
        Assert.Equal(0, Pref("Heal"));
        Assert.False(Shown("Heal") || Shown("InfoBox"));
        Assert.Contains("whichCardChosen=1", Animator("CardAnimation").Changes);
        // A draw takes 36 of 160 HP; the white owl's 48 is held to the maximum.
        Assert.Equal("You used Heal\nGhost used Holy\nGhost -28 HP, You -36 HP.\nYou are healed by the white owl. +48 HP.\n", Text("battleText"));
        Assert.Equal("160/160", Text("PlayerHPText"));

        // Reopened with no uses left, Heal offers only Ok.
        Do("BasicBattleSystem.PlayerMenu", "BasicBattleSystem.UseSkill", "BasicBattleSystem.UseHeal");
        Assert.True(Shown("Ok"));
        Assert.False(Shown("Yes"));
    }

    [Fact]
    public void HealingSkills()
    {
        Battle(9, 60, 60, 10, 60);
        Skill("Heal", 0);
        Skill("Absorb", 2);
        Assert.Contains("You recover 28 HP.", Text("battleText"));
        Assert.Equal("152/160", Text("PlayerHPText"));

        Skill("Backtrack", 4);
        Assert.Contains("You were attacked during backtracking. -16 HP.", Text("battleText"));
        Assert.Equal("91/160", Text("PlayerHPText"));

        // After the round's 45 damage, Reset brings HP back to 160, refills Holy to 10 and spends
        // its own pref.
        Skill("Reset", 4);
        Assert.Contains("You -45 HP.\n", Text("battleText"));
        Assert.Contains("You reset yourself.", Text("battleText"));
        Assert.Equal("160/160", Text("PlayerHPText"));
        Assert.Equal(10, Pref("Holy"));
        Assert.Equal(0, Pref("Reset"));
    }

    [Fact]
    public void AttackSkillsAndBraveLanceRatio()
    {
        Battle(9, 80, 80, 80);
        Skill("SoulAttack", 3);
        // Soul Attack takes the player's 35 off the Ghost's maximum: 120 − 35 = 85, shown 85/85.
        Assert.Contains("You give Ghost a Soul Attack. Max HP -35.", Text("battleText"));
        Assert.Equal("85/85", Text("EnemyHPText"));

        Skill("Lava", 0);
        Assert.Contains("Ghost is hurt by splashed lava. -35 HP.", Text("battleText"));
        // Lava takes another 35: 85 − 35 = 50.
        Assert.Equal("50/85", Text("EnemyHPText"));
        Assert.Equal("79/160", Text("PlayerHPText"));

        // 79 of 160 HP is 50% lost, so 35 damage becomes 52.
        Skill("BraveLance", 3);
        Assert.Contains("Ghost -52 HP.", Text("battleText"));
        // 50 − 52 leaves −2: the HP text is not clamped at zero.
        Assert.Equal("-2/85", Text("EnemyHPText"));
        Assert.Equal(0.5f, Get<BasicPlayer>().specialIncrease);
    }

    [Fact]
    public void DoublePunchPoisonAndReflection()
    {
        Battle(9, 10, 10, 60);
        Skill("DoublePunch", 2);
        Assert.Contains("You gives Ghost a follow-up attack. -35 HP.", Text("battleText"));
        Assert.Equal("57/120", Text("EnemyHPText"));

        Skill("Poison", 1);
        Assert.Contains("Ghost is poisoned.", Text("battleText"));
        Assert.True(BattleSystem.enemy.isPoisoned);
        // The poison round lowers the Ghost from 57 to 22, another 35.
        Assert.Equal("22/120", Text("EnemyHPText"));

        Skill("Reflection", 3);
        Assert.Contains("You -0 HP.", Text("battleText"));
        Assert.Contains("Damage is reflected back to Ghost. -45 HP.", Text("battleText"));
        // Reflection turns the Ghost's 45 back on it, and poison takes 17 more, which exhausts its
        // 22 HP and ends the battle.
        Assert.Contains("Ghost is poisoned. -17 HP.", Text("battleText"));
        Assert.True(Shown("EndBox"));
    }

    [Fact]
    public void ShieldPredictionTransformAndLuckyDraw()
    {
        Battle(9, 60, 60, 80, 60, 0, 10, 90);
        Skill("Shield", 1);
        Assert.Contains("You -0 HP.", Text("battleText"));
        // Shield brings the hit to 0 without lowering the enemy's damage, still 45.
        Assert.Equal(45, BattleSystem.enemy.GetDamage());

        Skill("Prediction", 0);
        Assert.Contains("Alice: 「It will use Curse in next turn.」", Text("battleText"));
        Assert.Contains("whichCardChosen=7", Animator("CardAnimation").Changes);

        Skill("Transform", 1);
        Assert.Contains("You are transformed to a dragon.", Text("battleText"));
        // Transform halves the 160 maximum to 80 and doubles the damage from 35 to 70.
        Assert.Equal("80/80", Text("PlayerHPText"));
        Assert.Equal(70, Get<BasicPlayer>().GetDamage());

        Skill("LuckyDraw", 2);
        Assert.Contains("You -45 HP.\n", Text("battleText"));
        Assert.Contains("You are healed by the Ticket. +40 HP.", Text("battleText"));
        // 80 − 45 + 40 = 75.
        Assert.Equal("75/80", Text("PlayerHPText"));
        // This pref key has a space, "Lucky Draw", unlike the command name.
        Assert.Equal(0, Pref("Lucky Draw"));
    }

    [Fact]
    public void GivingUpLetsTheEnemyHitButNotInTheTutorial()
    {
        Battle(9, 60);
        Do("BasicBattleSystem.PlayerMenu", "BasicBattleSystem.GivesUp");
        // Giving up plays no card, so the Ghost's Holy hits for the full 45: 160 − 45 = 115.
        Assert.Equal("You gave up.\nGhost used Holy\nYou -45 HP.\n", Text("battleText"));
        Assert.Equal("115/160", Text("PlayerHPText"));

        Host.Start();
        Do("Test.EnemyIndex=0", "Test.TestBattle", "BasicBattleSystem.GivesUp");
        // In the tutorial battle giving up does not end a round: turn stays 1 and HP stays 160.
        Assert.Equal(2, BattleSystem.turn + 1);
        Assert.Equal(160, Get<BasicPlayer>().GetHP());
    }

    [Fact]
    public void WhileTheTimeKeeperStopsTimeOnlyGiveUpIsOffered()
    {
        Battle(11, 50, 80);
        Magic("Alchemy");
        Assert.Contains("Time Keeper stopped the time.", Text("battleText"));
        Do("BasicBattleSystem.PlayerMenu");
        Assert.True(Shown("GiveUp"));
        // While time is stopped the menu offers only GiveUp, and giving up is what lets time flow
        // again.
        Assert.False(Shown("Magic") || Shown("Skill") || Shown("next"));

        Do("BasicBattleSystem.GivesUp");
        Assert.Contains("Time flows again.", Text("battleText"));
        Do("BasicBattleSystem.PlayerMenu");
        Assert.True(Shown("Magic") && Shown("Skill"));
    }

    [Fact]
    public void SlimeSplashesLava()
    {
        // Roll 40 has the Slime play Lava, card 5 on the enemy animator, splashing 10: 160 − 10 =
        // 150.
        Battle(1, 40);
        Magic("Curse");
        Assert.Contains("Slime used Lava", Text("battleText"));
        Assert.Contains("You are hurt by splashed lava. -10 HP.", Text("battleText"));
        Assert.Equal("150/160", Text("PlayerHPText"));
        Assert.Contains("whichCardChosen=5", Animator("EnemyCardAnimation").Changes);
    }

    [Fact]
    public void SkeletonsShieldHalvesDamageUntilItBreaks()
    {
        // Point3Choice 1, set before the battle, starts the Skeleton at 40 of 60 HP.
        PlayerPrefs.SetInt("Point3Choice", 1);
        Battle(2, 50, 50, 50, 50);
        Assert.Equal("40/60", Text("EnemyHPText"));
        Magic("Holy");
        // Under the shield, Holy deals 17, half of 35 rounded down.
        Assert.Contains("Skeleton is protected by the shield. Damage is reduced largely.\nSkeleton -17 HP", Text("battleText"));
        Magic("Curse");
        Assert.Contains("The shield is corroded.", Text("battleText"));
        Magic("Alchemy");
        Assert.Contains("It is broken.", Text("battleText"));
        Magic("Holy");
        // Once the shield breaks, the same card deals 70.
        Assert.Contains("The shield is broken.\nSkeleton -70 HP", Text("battleText"));
        Assert.True(Shown("EndBox"));
    }

    [Fact]
    public void TheBatIsMissedInTheDarkAndPoisons()
    {
        Battle(3, 60, 30, 10, 60);
        Magic("Alchemy");
        Assert.Contains("It's too dark. You miss the target.", Text("battleText"));
        Assert.True(BattleSystem.miss);

        Do("BasicBattleSystem.PlayerMenu", "BasicBattleSystem.GivesUp");
        // Giving up against the Bat spends the turn locating it. Of the 30 lost (160 − 130), 10
        // are poison.
        Assert.Contains("You sacrifice one turn to locate the bat in the darkness.", Text("battleText"));
        Assert.Contains("You are poisoned.\n", Text("battleText"));
        Assert.Contains("You are poisoned. -10 HP.", Text("battleText"));
        Assert.Equal("130/160", Text("PlayerHPText"));

        Magic("Alchemy");
        Assert.Contains("Bat -35 HP.", Text("battleText"));
        Assert.True(Shown("EndBox"));
    }

    [Fact]
    public void TheDragonTransformsAndItsFieldDoublesMatchingMagic()
    {
        Battle(4, 50, 90, 10);
        Magic("Alchemy");
        Assert.Contains("Dragon is transforming. It cannot defend your attack. -35 HP.", Text("battleText"));
        Assert.Contains("The field has been changed.", Text("battleText"));
        Assert.Contains("Holy Magic is strengthen by the field.", Text("battleText"));
        Assert.True(Shown("HolyMode"));
        Assert.Contains("whichCardChosen=11", Animator("EnemyCardAnimation").Changes);

        Magic("Holy");
        // On the Holy field, Holy deals double: 70.
        Assert.Contains("Dragon -70 HP.", Text("battleText"));
        Assert.Contains("You gain Transform × 1", Text("EndText"));

        // From Holy to Curse only the Curse overlay stays.
        Battle(4, 50, 50, 10, 90, 90);
        Magic("Alchemy");
        Assert.True(Shown("HolyMode"));
        Magic("Alchemy");
        Assert.True(Shown("CurseMode"));
        // Changing from the Holy field to Curse hides the Holy overlay.
        Assert.False(Shown("HolyMode"));
    }

    [Fact]
    public void TeddyBearRabbitKnightGhostAndSandglassSkills()
    {
        Battle(5, 40);
        Magic("Alchemy");
        Assert.Contains("You are hit by the second follow-up punch. -15 HP.", Text("battleText"));
        // 160 − 121 = 39 lost this round, 15 of it from the second follow-up.
        Assert.Equal("121/160", Text("PlayerHPText"));

        Battle(6, 40);
        Magic("Holy");
        Assert.Contains("Rabbit recovers 12 HP.", Text("battleText"));
        // The Rabbit ends at 44 of 60 after recovering 12.
        Assert.Equal("44/60", Text("EnemyHPText"));

        Battle(8, 90, 40);
        Magic("Holy");
        Magic("Curse");
        Assert.Contains("You -50 HP.", Text("battleText"));
        Assert.Contains("Knight's damage was increased by 26%.", Text("battleText"));
        // 40 × 1.26 = 50.4 lands as 50, while the stored damage stays 40.
        Assert.Equal(40, BattleSystem.enemy.GetDamage());

        Battle(9, 40);
        Magic("Alchemy");
        Assert.Contains("Ghost attacks your soul. Max HP -40.", Text("battleText"));
        // The Ghost's soul attack lowers the player's maximum from 160 to 120.
        Assert.Equal("115/120", Text("PlayerHPText"));

        Battle(10, 95, 50);
        Magic("Holy");
        Magic("Holy");
        Assert.Contains("Sandglass's health returns to its original state.", Text("battleText"));
        Assert.Equal("80/80", Text("EnemyHPText"));
    }

    [Fact]
    public void TheWitchBreaksTheRulesAndReflectsWithThePoint14Option()
    {
        Battle(7, 10, 0, 10);
        // The Witch battle starts the player at 128 HP, 160 × 0.8, and 42 damage, 35 × 1.2.
        Assert.Equal(42, Get<BasicPlayer>().GetDamage());
        Magic("Holy");
        Assert.Equal("88/128", Text("PlayerHPText"));

        Magic("Alchemy");
        Assert.Contains("Witch used Rule Breaker", Text("battleText"));
        Assert.Contains("Direct attack has no effect in this turn.", Text("battleText"));
        Assert.Contains("The relation between basic magic has been changed.", Text("battleText"));
        Assert.Contains("whichCardChosen=31", Animator("EnemyCardAnimation").Changes);

        Magic("Holy");
        Assert.Contains("Witch -42 HP.", Text("battleText"));

        Magic("Alchemy");
        Assert.Contains("Witch reflects your attack to yourself. -42 HP", Text("battleText"));
        // The reflected 42 comes off the player: 88 − 42 = 46.
        Assert.Equal("46/128", Text("PlayerHPText"));

        Host.Start();
        // Set after Host.Start and read when Battle loads, Point14Option 2 instead gives 192 = 160
        // × 1.2 HP and 28 = 35 × 0.8 damage.
        PlayerPrefs.SetInt("Point14Option", 2);
        PlayerPrefs.SetInt("EnemyIndex", 7);
        SceneManager.LoadScene("Battle");
        Engine.Run();
        Assert.Equal("192/192", Text("PlayerHPText"));
        Assert.Equal(28, Get<BasicPlayer>().GetDamage());
    }

    [Fact]
    public void TheTimeKeeperSpeedsUpAndTurnsBackTheClock()
    {
        Battle(11, 20, 80, 5);
        Magic("Alchemy");
        Assert.Contains("Your attack missed the target.", Text("battleText"));
        Assert.Contains("Time Keeper give you a follow-up at a very high speed. -30 HP", Text("battleText"));

        Magic("Holy");
        Assert.Contains("Time Keeper -52 HP.", Text("battleText"));
        Assert.Contains("Time Keeper's Speed Up Maigc is stopped.", Text("battleText"));
        // 200 − 52 = 148.
        Assert.Equal("148/200", Text("EnemyHPText"));

        Magic("Curse");
        Assert.Contains("Time Keeper's health returns to original state.", Text("battleText"));
        Assert.Equal("200/200", Text("EnemyHPText"));
    }

    [Fact]
    public void TheEvilWizardsFieldsSilenceAndTheEnd()
    {
        // Turn 1 Last Spell, turn 2 Life Field, then Silence to turn 9.
        Battle(12, 0, 40, 95, 95, 1, 95, 14, 95, 14, 95, 14, 95, 14, 95, 14, 95, 14, 95);
        Magic("Alchemy");
        Assert.Contains("Your attack is silenced.", Text("battleText"));
        Assert.Contains("Last Spell", Text("battleText"));

        Magic("Alchemy");
        Assert.Contains("Evil Wizard used Life Field", Text("battleText"));
        Assert.Contains("Your attack hindered the Life Field.", Text("battleText"));
        Assert.False(Get<LastBattle>().isLifeBreathing);
        // 220 − 35 = 185.
        Assert.Equal("185/220", Text("EnemyHPText"));

        Magic("Alchemy");
        Assert.Contains("Evil Wizard silences one of your special attacks for one turn.", Text("battleText"));
        // The silenced skill loses its owned flag (hasHeal 0) for one turn, and it is back after
        // each of rounds 4 to 9.
        Assert.Equal(0, Pref("hasHeal"));
        for (int round = 4; round <= 9; round++)
        {
            Magic("Holy");
            Assert.Equal(1, Pref("hasHeal"));
        }
        Assert.False(Shown("EndBox"));

        // The tenth round brings The End: the battle ends although the Wizard is still alive.
        Magic("Holy");
        Assert.Contains("Evil Wizard used The End", Text("battleText"));
        Assert.Contains("Evil Wizard didn't defend your attack. -35 HP.", Text("battleText"));
        Assert.Contains("This is the end. The ritual is completed.", Text("battleText"));
        Assert.True(Shown("EndBox"));
        Assert.False(Shown("next"));
    }

    [Fact]
    public void AWinWritesTheRewardsAndEndGoesBackToTheMap()
    {
        Battle(9, 80, 80, 80);
        Skill("SoulAttack", 3);
        Skill("Lava", 0);
        Skill("BraveLance", 3);
        Assert.Equal("You win. \nYou gain 90 exp.\nYou gain Soul Attack × 1", Text("EndText"));
        Assert.Equal(90, Pref("exp"));
        Assert.Equal(1, Pref("hasSoul Attack"));
        Assert.Equal(3, Pref("Soul Attack"));
        // The HP pref keeps the 79 the player finished on.
        Assert.Equal(79, Pref("HP"));
        Assert.False(Shown("next"));

        Do("BasicBattleSystem.End");
        // End after a win returns to First Map.
        Assert.Equal("First Map", Engine.SceneName);
    }

    [Fact]
    public void EndShowsTheLevelUpWhenTheExpIsEnough()
    {
        Battle(1, 10, 10);
        // With 495 set mid-battle, the win leaves 5 after the 500 that level 5 needs, so End shows
        // the level-up and stays in Battle.
        PlayerPrefs.SetInt("exp", 495);
        Magic("Curse");
        Magic("Curse");
        Do("BasicBattleSystem.End");
        Assert.Equal("Battle", Engine.SceneName);
        Assert.Equal("Level Up!\nMax HP -> 160\nDamage -> 40", Text("EndText"));
        Assert.Equal("160/160", Text("PlayerHPText"));
        Assert.Equal(6, Pref("Level"));
        Assert.Equal(5, Pref("exp"));

        // Enough exp left for a second level-up in the same scene.
        PlayerPrefs.SetInt("exp", 600);
        Do("BasicBattleSystem.End");
        Assert.Equal("Level Up!\nMax HP -> 170\nDamage -> 45", Text("EndText"));
        Assert.Equal(7, Pref("Level"));
        // Level 6 needs 600, so 600 leaves 0.
        Assert.Equal(0, Pref("exp"));
    }

    [Fact]
    public void ALossIsGameOverAndEndGoesToTheMenu()
    {
        Battle(9, 80);
        // 40 is below the Ghost's 45, and roll 80 makes Alchemy lose, so this round is fatal.
        Get<BasicPlayer>().SetHP(40);
        Magic("Alchemy");
        Assert.Equal("You lose. Game over.", Text("EndText"));
        Assert.True(Shown("EndBox"));
        // A loss writes isBack 0, and End then goes to StartMenu.
        Assert.Equal(0, Pref("isBack"));

        Do("BasicBattleSystem.End");
        Assert.Equal("StartMenu", Engine.SceneName);
    }

    [Fact]
    public void TheTutorialBattleIsLedByItsDialogue()
    {
        // Six map Next calls finish the map dialogue and load the Battle scene.
        Do("Test.TestTutorial");
        for (int i = 0; i < 6; i++)
        {
            Do("BasicDialogueManager.Next");
        }
        Assert.Equal("Battle", Engine.SceneName);
        Assert.Equal("Tutorial battle, line 1.", Text("dialogueText"));
        Assert.True(Shown("DialogueBox") && Shown("TutorialBg") && Shown("TutorialBattleDialogueManager"));

        Do("TutorialBattleDialogueManager.TutorialNext", "TutorialBattleDialogueManager.TutorialNext", "TutorialBattleDialogueManager.TutorialNext");
        Assert.Equal("Tutorial battle, line 4.", Text("dialogueText"));
        Assert.True(Shown("Magic") && Shown("Arrow1"));
        // nextButton is the object TutorialBattle.DialogueNext points at through the shared table
        // in Scenes; it hides until the player acts.
        Assert.False(Shown("nextButton"));

        Do("BasicBattleSystem.UseMagic");
        Assert.False(Shown("Arrow1") || Shown("Back1"));
        Assert.Equal("Tutorial battle, line 5.", Text("dialogueText"));
        Do("BasicBattleSystem.UseAlchemy");
        Assert.Contains("Teacher used Curse", Text("battleText"));
        Assert.True(Shown("nextButton"));

        for (int i = 0; i < 8; i++)
        {
            Do("TutorialBattleDialogueManager.TutorialNext");
        }
        Assert.Equal("Tutorial battle, line 13.", Text("dialogueText"));
        Assert.True(Shown("Skill") && Shown("Arrow2"));
        Assert.True(Get<TutorialBattle>().isShowingSkill);

        Do("BasicBattleSystem.UseSkill");
        Assert.Equal("Tutorial battle, line 14.", Text("dialogueText"));
        Assert.True(Shown("Arrow1") && Shown("Heal"));
        Do("BasicBattleSystem.UseHeal", "BasicBattleSystem.YesButton");
        Assert.Equal("Tutorial battle, line 15.", Text("dialogueText"));
        Assert.Contains("Teacher used Curse", Text("battleText"));

        for (int i = 0; i < 9; i++)
        {
            Do("TutorialBattleDialogueManager.TutorialNext");
        }
        Assert.True(Shown("GiveUp"));
        Assert.Equal("Tutorial battle, line 24.", Text("dialogueText"));
        Do("TutorialBattleDialogueManager.TutorialNext", "TutorialBattleDialogueManager.TutorialNext", "TutorialBattleDialogueManager.TutorialNext");
        Assert.Equal("First Map", Engine.SceneName);
        Assert.Equal("Tutorial dialogue2, line 1.", Text("dialogueText"));
    }

    [Fact]
    public void HelpOpensAndCloses()
    {
        Battle(9);
        Do("BasicBattleSystem.Help");
        Assert.True(Shown("HelpBox"));
        Do("BasicBattleSystem.OkHelp");
        Assert.False(Shown("HelpBox"));
    }

    [Fact]
    public void TheDebugKeysPlayLavaAndTheFirstBackground()
    {
        Battle(12);
        // Each key is held for one frame: W plays Lava, card 5, on the player's card animator, and
        // G sets background 1.
        Do("key W");
        Assert.Contains("whichCardChosen=5", Animator("CardAnimation").Changes);
        Do("key G");
        Assert.Equal(1, Animator("background").Values["bg"]);
    }

    [Fact]
    public void MatchResultAlchemyBeatsHolyBeatsCurseBeatsAlchemy()
    {
        Battle(9);
        BasicBattleSystem system = BattleSystem;
        // 1 when the first card wins, −1 when it loses, 0 for equal cards (All against All
        // included), −2 for No Action or for All against a plain card.
        Assert.Equal(1, system.MatchResult("Alchemy", "Holy"));
        Assert.Equal(1, system.MatchResult("Holy", "Curse"));
        Assert.Equal(1, system.MatchResult("Curse", "Alchemy"));
        Assert.Equal(-1, system.MatchResult("Holy", "Alchemy"));
        Assert.Equal(-1, system.MatchResult("Curse", "Holy"));
        Assert.Equal(-1, system.MatchResult("Alchemy", "Curse"));
        Assert.Equal(0, system.MatchResult("Holy", "Holy"));
        Assert.Equal(0, system.MatchResult("All", "All"));
        Assert.Equal(-2, system.MatchResult("No Action", "Holy"));
        Assert.Equal(-2, system.MatchResult("All", "Curse"));
        // Each MatchResult call also advances turn: ten calls from 1 give 11.
        Assert.Equal(11, system.turn);
    }

    [Fact]
    public void AWinHitsWithFullDamageALossTakesTheEnemysAndADrawEightyPercentEach()
    {
        // Rolls 60, 80 and 10 make the Ghost play Holy, Curse and Alchemy against three Alchemy
        // cards: a win, a loss, then a draw.
        Battle(9, 60, 80, 10);
        Magic("Alchemy");
        Assert.Contains("Ghost -35 HP.", Text("battleText"));
        Magic("Alchemy");
        Assert.Contains("You -45 HP.", Text("battleText"));
        Magic("Alchemy");
        Assert.Contains("Ghost -28 HP, You -36 HP.", Text("battleText"));
        // 160 − 45 − 36 = 79 and 120 − 35 − 28 = 57.
        Assert.Equal("79/160", Text("PlayerHPText"));
        Assert.Equal("57/120", Text("EnemyHPText"));
    }

    [Fact]
    public void LevelUpNeedsAHundredExpALevelAndRaisesMaxHP()
    {
        // maxHP[0] = 120 is reached going from level 1 to 2. The MaxHP pref is set to 200 first,
        // so the new maximum comes from the level alone.
        int[] maxHP = { 120, 130, 140, 150, 160, 170, 175, 178, 180, 181, 201 };
        for (int level = 1; level <= 11; level++)
        {
            // Levels below 10 need level × 100 exp, so level 3 needs 300; levels 10 and 11 need
            // 1000.
            int need = level < 10 ? level * 100 : 1000;
            PlayerPrefs.SetInt("EnemyIndex", 9);
            PlayerPrefs.SetInt("Level", level);
            PlayerPrefs.SetInt("MaxHP", 200);
            PlayerPrefs.SetInt("exp", need - 1);
            SceneManager.LoadScene("Battle");
            Engine.Run();
            BasicPlayer player = Get<BasicPlayer>();
            // One exp short gives false and leaves exp alone; the exact amount gives true and
            // spends it all, leaving 0.
            Assert.False(player.CheckLevelUp());
            PlayerPrefs.SetInt("exp", need);
            Assert.True(player.CheckLevelUp());
            Assert.Equal(0, Pref("exp"));
            // LevelUp writes the next level and sets HP to the new maximum, which its text reports
            // first.
            string text = player.LevelUp();
            Assert.Equal(level + 1, Pref("Level"));
            Assert.Equal(maxHP[level - 1], Pref("MaxHP"));
            Assert.Equal(Pref("MaxHP"), Pref("HP"));
            Assert.StartsWith("Level Up!\nMax HP -> " + Pref("MaxHP"), text);
        }
    }
}
