/*
 * Drives the battle screen for one fight. On wake it finds the player by tag, then reads
 * EnemyIndex from PlayerPrefs to activate one enemy model, choose a background and bind the enemy
 * and battle-type components. Button handlers then switch which menu objects are active, read and
 * write card and skill counts in PlayerPrefs, and call battletype.StartMatch() to hand the turn
 * on. The skill menu has five pages tracked by the private page field, which UseSkill, ScrollDown,
 * ScrollUp, BackSkill and YesButton all read to know which buttons are on screen. Index 0 is a
 * tutorial that also steps a dialogue manager, and index 11 can trim the turn menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BasicBattleSystem : MonoBehaviour
{
    /// <summary>
    /// Found by the "Player" tag in Awake, so any value set in the inspector is replaced.
    /// </summary>
    public BasicPlayer player;
    /// <summary>
    /// Set by IdentifyEnemy from EnemyIndex; YesButton zeroes its damage for Shield and Reflection.
    /// </summary>
    public BasicEnemy enemy;
    /// <summary>
    /// The battle component that StartMatch is called on after every confirmed action;
    /// IdentifyEnemy picks it per enemy, and several enemies share the SpecificBattle one.
    /// </summary>
    public SpecificBattle battletype;
    

    /// <summary>
    /// Enemy models. IdentifyEnemy activates the one matching EnemyIndex before searching for its
    /// tag, because tag lookup only finds active objects.
    /// </summary>
    public GameObject Teacher;
    public GameObject Slime;
    public GameObject Skeleton;
    public GameObject Bat;
    public GameObject Dragon;
    public GameObject TeddyBear;
    public GameObject Rabbit;
    public GameObject Witch;
    public GameObject Knight;
    public GameObject Ghost;
    public GameObject Sandglass;
    public GameObject TimeKeeper;
    public GameObject EvilWizard;

    /// <summary>
    /// Main turn menu (Magic, Skill, GiveUp) and the card submenu with its Back1; Back2 is the back
    /// button of the skill pages.
    /// </summary>
    public GameObject Magic;
    public GameObject Skill;
    public GameObject GiveUp;
    public GameObject Alchemy;
    public GameObject Holy;
    public GameObject Curse;
    public GameObject Back1;
    public GameObject Back2;

    public GameObject next; 
    public GameObject EndBox;
    public GameObject EndButton;

    /// <summary>
    /// Skill buttons grouped three per page: page 0 Heal, Lava, Prediction; 1 Shield, Poison,
    /// DragonTransform; 2 LuckyDraw, DoublePunch, Absorb; 3 Reflection, BraveLance, SoulAttack; 4
    /// Backtrack, Reset. Up and Down move between pages.
    /// </summary>
    public GameObject Heal;
    public GameObject Lava;
    public GameObject Prediction;
    public GameObject Shield;
    public GameObject Poison;
    public GameObject DragonTransform;
    public GameObject LuckyDraw;
    public GameObject DoublePunch;
    public GameObject Absorb;
    public GameObject Reflection;
    public GameObject BraveLance;
    public GameObject SoulAttack;
    public GameObject Backtrack;
    public GameObject Reset;
    public GameObject Down;
    public GameObject Up;

    public GameObject HelpBox;

    /// <summary>
    /// Confirmation box opened by OpenInfo. Yes and No appear when the skill has uses left; Ok
    /// appears alone when it has none.
    /// </summary>
    public GameObject InfoBox;
    public GameObject Yes;
    public GameObject No;
    public GameObject Ok;

    /// <summary>
    /// Tutorial pointers that UseMagic, UseSkill and the Heal case of YesButton hide while
    /// EnemyIndex is 0.
    /// </summary>
    public GameObject Arrow1;
    public GameObject Arrow2;



    public Image PlayerHP;
    public Image EnemyHP;
    public Text AlchemyText;
    public Text HolyText;
    public Text CurseText;
    public Text battleText;
    public Text PlayerHPText;
    public Text EnemyHPText;
    public Text EndText;

    public Text InfoText;

    public bool miss;
    /// <summary>
    /// Starts at 1 and goes up once per MatchResult call, ties included.
    /// </summary>
    public int turn;
    /// <summary>
    /// Index of the skill page on screen, 0 to 4. It keeps its value after YesButton, so the next
    /// UseSkill reopens on the same page; only BackSkill resets it to 0.
    /// </summary>
    private int page;

    void Awake()
    {
        this.player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
        // IdentifyEnemy must run before anything calls battletype or enemy, because those
        // references are bound here.
        IdentifyEnemy();
        this.miss = false;
        this.turn = 1;
        page = 0;
    }

    

    /// <summary>
    /// Scores one exchange in a rock-paper-scissors cycle: Alchemy beats Holy, Holy beats Curse,
    /// and the last branch beats Alchemy. It returns 0 on a tie, 1 on a player win, -1 on a loss
    /// and -2 when the player did nothing or used "All". Example: pAction "Curse" and eAction
    /// "Alchemy" skip the first two tests and return 1. Any other player string, not only "Curse",
    /// also ends in the last branch.
    /// </summary>
    public int MatchResult(string pAction, string eAction){
        this.turn++;
        // The tie test comes first, so two "No Action" values return 0, not -2.
        if (pAction == eAction){
            return 0;
        }else{
            // player's no action 
            if (pAction == "No Action" || pAction == "All"){
                // The enemy's action is not checked here, so the player loses the exchange no
                // matter what the enemy chose.
                return -2; 
            }
            if(pAction == "Alchemy"){
                // Anything other than "Holy" counts as a loss, including an enemy "No Action".
                if (eAction == "Holy"){
                    return 1; 
                }else{
                    return -1;
                }
            }else{
                if (pAction == "Holy"){
                    if (eAction == "Curse"){
                        return 1;
                    }
                    return -1;
                }else{
                    if (eAction == "Alchemy"){
                        return 1;
                    }
                    return -1;
                }
                
            }
        }
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so with no stored EnemyIndex the tutorial
    /// Teacher is loaded. An index outside 0 to 12 matches no case and leaves enemy and battletype
    /// as they were.
    /// </summary>
    public void IdentifyEnemy(){
        switch(PlayerPrefs.GetInt("EnemyIndex")){
            case 0:
                // The model has to be active before FindGameObjectWithTag can see it, so SetActive
                // comes before the lookup in every case.
                this.Teacher.SetActive(true);
                this.enemy = GameObject.FindGameObjectWithTag("Teacher").GetComponent<Teacher>();
                // The tutorial does not change the background, so whatever the scene starts with
                // is used.
                this.battletype = GameObject.FindGameObjectWithTag("TutorialBattle").GetComponent<TutorialBattle>();
                break;
            case 1:
                this.Slime.SetActive(true);
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map11();
                this.enemy = GameObject.FindGameObjectWithTag("Slime").GetComponent<Slime>();
                this.battletype = GameObject.FindGameObjectWithTag("SpecificBattle").GetComponent<SpecificBattle>();
                break;
            case 2:
                this.Skeleton.SetActive(true);
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map11();
                this.enemy = GameObject.FindGameObjectWithTag("Skeleton").GetComponent<Skeleton>();
                this.battletype = GameObject.FindGameObjectWithTag("SkeletonBattle").GetComponent<SkeletonBattle>();
                break;
            case 3:
                this.Bat.SetActive(true);
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map00();
                this.enemy = GameObject.FindGameObjectWithTag("Bat").GetComponent<Bat>();
                this.battletype = GameObject.FindGameObjectWithTag("BatBattle").GetComponent<BatBattle>();
                break;
            case 4:
                // Here the background is set before the model is activated; the two steps do not
                // depend on each other.
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map11();
                this.Dragon.SetActive(true);
                this.enemy = GameObject.FindGameObjectWithTag("Dragon").GetComponent<Dragon>();
                this.battletype = GameObject.FindGameObjectWithTag("DragonBattle").GetComponent<DragonBattle>();
                break;
            case 5:
                this.TeddyBear.SetActive(true);
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map22();
                this.enemy = GameObject.FindGameObjectWithTag("TeddyBear").GetComponent<TeddyBear>();
                this.battletype = GameObject.FindGameObjectWithTag("SpecificBattle").GetComponent<SpecificBattle>();
                break;
            case 6:
                this.Rabbit.SetActive(true);
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map22();
                this.enemy = GameObject.FindGameObjectWithTag("Rabbit").GetComponent<Rabbit>();
                this.battletype = GameObject.FindGameObjectWithTag("SpecificBattle").GetComponent<SpecificBattle>();
                break;
            case 7:
                this.Witch.SetActive(true);
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map22();
                this.enemy = GameObject.FindGameObjectWithTag("Witch").GetComponent<Witch>();
                this.battletype = GameObject.FindGameObjectWithTag("WitchBattle").GetComponent<WitchBattle>();
                break;
            case 8:
                this.Knight.SetActive(true);
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map33();
                this.enemy = GameObject.FindGameObjectWithTag("Knight").GetComponent<Knight>();
                this.battletype = GameObject.FindGameObjectWithTag("SpecificBattle").GetComponent<SpecificBattle>();
                break;
            case 9:
                this.Ghost.SetActive(true);
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map33();
                this.enemy = GameObject.FindGameObjectWithTag("Ghost").GetComponent<Ghost>();
                this.battletype = GameObject.FindGameObjectWithTag("SpecificBattle").GetComponent<SpecificBattle>();
                break;
            case 10:
                this.Sandglass.SetActive(true);
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map33();
                this.enemy = GameObject.FindGameObjectWithTag("Sandglass").GetComponent<SandGlass>();
                this.battletype = GameObject.FindGameObjectWithTag("SpecificBattle").GetComponent<SpecificBattle>();
                break;
            case 11:
                this.TimeKeeper.SetActive(true);
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map33();
                this.enemy = GameObject.FindGameObjectWithTag("TimeKeeper").GetComponent<TimeKeeper>();
                this.battletype = GameObject.FindGameObjectWithTag("TimeKeeperBattle").GetComponent<TimeKeeperBattle>();
                break;
            case 12:
                this.EvilWizard.SetActive(true);
                GameObject.FindGameObjectWithTag("background").GetComponent<BackGround>().Map44();
                // This tag contains a space, unlike the other enemy tags, and must match the scene
                // tag exactly.
                this.enemy = GameObject.FindGameObjectWithTag("Evil Wizard").GetComponent<EvilWizard>();
                this.battletype = GameObject.FindGameObjectWithTag("LastBattle").GetComponent<LastBattle>();
                break;
        }
    }

    /// <summary>
    /// Swaps the main menu for the three card buttons and shows each card's remaining count from
    /// PlayerPrefs. The counts are read once here, so they are current only when the submenu opens.
    /// </summary>
    public void UseMagic(){
        Magic.SetActive(false);
        Skill.SetActive(false);
        GiveUp.SetActive(false);
        Alchemy.SetActive(true);
        Holy.SetActive(true);
        Curse.SetActive(true);
        Back1.SetActive(true);
        AlchemyText.text = "Alchemy: " + PlayerPrefs.GetInt("Alchemy");
        HolyText.text = "Holy: " + PlayerPrefs.GetInt("Holy");
        CurseText.text = "Curse: " + PlayerPrefs.GetInt("Curse");

        // In the tutorial the arrow and the back button are hidden so the player has to pick a
        // card, and the dialogue moves on one sentence.
        if (PlayerPrefs.GetInt("EnemyIndex") == 0) {
            this.Arrow1.SetActive(false);
            this.Back1.SetActive(false);
            GameObject.FindGameObjectWithTag("TutorialBattleDialogueManager").GetComponent<TutorialBattleDialogueManager>().DisplayNextSentence(); 
        }

    }

    /// <summary>
    /// Opens the skill pages at the current page, showing only the skills whose "has" flag in
    /// PlayerPrefs is 1, plus Up and Down arrows when other pages hold owned skills.
    /// </summary>
    public void UseSkill(){
        Magic.SetActive(false);
        Skill.SetActive(false);
        GiveUp.SetActive(false);
        Back2.SetActive(true);
        // The tutorial overwrites the ownership flags so only Heal is owned, and gives it one use.
        // This happens before the page is drawn so the draw below shows only Heal.
        if (PlayerPrefs.GetInt("EnemyIndex") == 0) {
            this.Arrow2.SetActive(false);
            this.Back2.SetActive(false);
            PlayerPrefs.SetInt("hasHeal", 1);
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
            PlayerPrefs.SetInt("Heal", 1);
            GameObject.FindGameObjectWithTag("TutorialBattleDialogueManager").GetComponent<TutorialBattleDialogueManager>().DisplayNextSentence(); 
        }

        // Page 0 shows Down when Shield or Poison is owned, so a page 1 holding only Transform is
        // reachable only by way of those.
        if (page == 0) {
            if (PlayerPrefs.GetInt("hasHeal") == 1){
                this.Heal.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasLava") == 1){
                this.Lava.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasPrediction") == 1){
                this.Prediction.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasShield") == 1){
                this.Down.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasPoison") == 1){
                this.Down.SetActive(true);
            }
        } else if (page == 1) {
            if (PlayerPrefs.GetInt("hasShield") == 1){
                this.Shield.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasPoison") == 1){
                this.Poison.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasTransform") == 1){
                this.DragonTransform.SetActive(true);
            }
            // Every page above 0 shows Up, because a lower page always exists.
            this.Up.SetActive(true);
            if (PlayerPrefs.GetInt("hasLucky Draw") == 1){
                // Down appears for page 2 when Lucky Draw or Double Punch is owned; Absorb alone
                // does not trigger it.
                this.Down.SetActive(true);
            } else if (PlayerPrefs.GetInt("hasDouble Punch") == 1){
                this.Down.SetActive(true);
            }
        } else if (page == 2) {
            if (PlayerPrefs.GetInt("hasLucky Draw") == 1){
                this.LuckyDraw.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasDouble Punch") == 1){
                this.DoublePunch.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasAbsorb") == 1){
                this.Absorb.SetActive(true);
            }
            this.Up.SetActive(true);
            // Down appears for page 3 when Reflection or Brave Lance is owned; Soul Attack alone
            // does not trigger it.
            if (PlayerPrefs.GetInt("hasReflection") == 1){
                this.Down.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasBrave Lance") == 1){
                this.Down.SetActive(true);
            }
        } else if (page == 3) {
            if (PlayerPrefs.GetInt("hasReflection") == 1){
                this.Reflection.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasBrave Lance") == 1){
                this.BraveLance.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasSoul Attack") == 1){
                this.SoulAttack.SetActive(true);
            }
            this.Up.SetActive(true);
            if (PlayerPrefs.GetInt("hasBacktrack") == 1){
                this.Down.SetActive(true);
            }
        } else if (page == 4) {
            if (PlayerPrefs.GetInt("hasBacktrack") == 1){
                this.Backtrack.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasReset") == 1){
                this.Reset.SetActive(true);
            }
            this.Up.SetActive(true);
            // Page 4 is the last page, so Down is forced off.
            this.Down.SetActive(false);
        }

    }

    /// <summary>
    /// Hides the three buttons of the current page, shows the owned buttons of the next one and
    /// increments page. There is no branch for page 4, so page never passes 4. The Down arrow is
    /// left as it was except when moving to page 4, where it is turned off.
    /// </summary>
    public void ScrollDown() {
        if (page == 0) {
            if (PlayerPrefs.GetInt("hasShield") == 1){
                this.Shield.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasPoison") == 1){
                this.Poison.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasTransform") == 1){
                this.DragonTransform.SetActive(true);
            }
            // Leaving page 0 is the only downward step that has to turn Up on; on later pages it
            // is already on.
            this.Up.SetActive(true);
            this.Heal.SetActive(false);
            this.Lava.SetActive(false);
            this.Prediction.SetActive(false);
            page += 1;
        } else if (page == 1) {
            if (PlayerPrefs.GetInt("hasLucky Draw") == 1){
                this.LuckyDraw.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasDouble Punch") == 1){
                this.DoublePunch.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasAbsorb") == 1){
                this.Absorb.SetActive(true);
            }
            this.Shield.SetActive(false);
            this.Poison.SetActive(false);
            this.DragonTransform.SetActive(false);
            page += 1;
        } else if (page == 2) {
            if (PlayerPrefs.GetInt("hasReflection") == 1){
                this.Reflection.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasBrave Lance") == 1){
                this.BraveLance.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasSoul Attack") == 1){
                this.SoulAttack.SetActive(true);
            }
            
            this.LuckyDraw.SetActive(false);
            this.DoublePunch.SetActive(false);
            this.Absorb.SetActive(false);
            page += 1;
        } else if (page == 3) {
            if (PlayerPrefs.GetInt("hasBacktrack") == 1){
                this.Backtrack.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasReset") == 1){
                this.Reset.SetActive(true);
            }
            this.Down.SetActive(false);
            this.Reflection.SetActive(false);
            this.BraveLance.SetActive(false);
            this.SoulAttack.SetActive(false);
            page += 1;
        } 

    }

    /// <summary>
    /// Mirror of ScrollDown: hides the current page, shows the owned skills of the page above and
    /// decrements page. Page 0 has no branch, so page never goes below 0.
    /// </summary>
    public void ScrollUp() {
        if (page == 1) {
            this.Shield.SetActive(false);
            this.Poison.SetActive(false);
            this.DragonTransform.SetActive(false);
            if (PlayerPrefs.GetInt("hasHeal") == 1){
                this.Heal.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasLava") == 1){
                this.Lava.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasPrediction") == 1){
                this.Prediction.SetActive(true);
            }
            // Back on page 0, Up is hidden and Down is shown, without checking whether pages below
            // hold anything.
            this.Down.SetActive(true);
            this.Up.SetActive(false);
            page -= 1;
        } else if (page == 2) {
            if (PlayerPrefs.GetInt("hasShield") == 1){
                this.Shield.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasPoison") == 1){
                this.Poison.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasTransform") == 1){
                this.DragonTransform.SetActive(true);
            }
            this.LuckyDraw.SetActive(false);
            this.DoublePunch.SetActive(false);
            this.Absorb.SetActive(false);
            page -= 1;
        } else if (page == 3) {
            if (PlayerPrefs.GetInt("hasLucky Draw") == 1){
                this.LuckyDraw.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasDouble Punch") == 1){
                this.DoublePunch.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasAbsorb") == 1){
                this.Absorb.SetActive(true);
            }
            this.Reflection.SetActive(false);
            this.BraveLance.SetActive(false);
            this.SoulAttack.SetActive(false);
            page -= 1;
        } else if (page == 4) {
            if (PlayerPrefs.GetInt("hasReflection") == 1){
                this.Reflection.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasBrave Lance") == 1){
                this.BraveLance.SetActive(true);
            }
            if (PlayerPrefs.GetInt("hasSoul Attack") == 1){
                this.SoulAttack.SetActive(true);
            }
            // Leaving page 4 turns Down back on, since ScrollDown turned it off on the way in.
            this.Down.SetActive(true);
            this.Backtrack.SetActive(false);
            this.Reset.SetActive(false);
            page -= 1;
        } 
    }

    /// <summary>
    /// Closes the skill pages: hides only the current page's buttons, which are the only ones
    /// ScrollUp and ScrollDown leave showing, then restores the main menu and resets page to 0 so
    /// the next UseSkill starts at the top.
    /// </summary>
    public void BackSkill(){
        if (page == 0) {
            this.Heal.SetActive(false);
            this.Lava.SetActive(false);
            this.Prediction.SetActive(false);
        } else if (page == 1) {
            this.Shield.SetActive(false);
            this.Poison.SetActive(false);
            this.DragonTransform.SetActive(false);
        } else if (page == 2) {
            this.LuckyDraw.SetActive(false);
            this.DoublePunch.SetActive(false);
            this.Absorb.SetActive(false);
        } else if (page == 3) {
            this.Reflection.SetActive(false);
            this.BraveLance.SetActive(false);
            this.SoulAttack.SetActive(false);
        } else if (page == 4) {
            this.Backtrack.SetActive(false);
            this.Reset.SetActive(false);
        } 

        Magic.SetActive(true);
        Skill.SetActive(true);
        GiveUp.SetActive(true);
        page = 0;
        this.Back2.SetActive(false);
        this.Up.SetActive(false);
        this.Down.SetActive(false);
    }

    /// <summary>
    /// Closes the card submenu and restores the main menu. The card counts shown in the texts are
    /// refreshed on the next UseMagic.
    /// </summary>
    public void BackMagic(){
        Magic.SetActive(true);
        Skill.SetActive(true);
        GiveUp.SetActive(true);
        Alchemy.SetActive(false);
        Holy.SetActive(false);
        Curse.SetActive(false);
        Back1.SetActive(false);
    }

    /// <summary>
    /// Plays the card only when its stored count is positive; with zero the click does nothing and
    /// the menu stays open. The player call comes before StartMatch so the choice is recorded when
    /// the match begins. UseHoly and UseCurse follow the same steps.
    /// </summary>
    public void UseAlchemy(){
        if (PlayerPrefs.GetInt("Alchemy") > 0){
            player.UseAlchemy(1);
            GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Alc();
            battletype.StartMatch();
        }
    }
    public void UseHoly(){
        if (PlayerPrefs.GetInt("Holy") > 0){
            player.UseHoly(1);
            GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Holy();
            battletype.StartMatch();
        }
    }
    public void UseCurse(){
        if (PlayerPrefs.GetInt("Curse") > 0){
            player.UseCurse(1);
            GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Curse();
            battletype.StartMatch();
        }
    }

    /// <summary>
    /// Giving up does nothing in the tutorial (EnemyIndex 0). Otherwise the menu is hidden before
    /// StartMatch so no second action can be picked during the match.
    /// </summary>
    public void GivesUp(){
        
        if (PlayerPrefs.GetInt("EnemyIndex") != 0){
            player.GiveUp();
            GiveUp.SetActive(false);
            Magic.SetActive(false);
            Skill.SetActive(false);
            battletype.StartMatch();
        }
    }

    public void PlayerMenu(){
        // called before every turn
        // restart text
        this.battleText.text = string.Empty;
        // For every enemy but index 11 the full menu comes back. For index 11 the
        // TimeKeeperBattle's isStopping flag decides: while it is true only GiveUp is shown, and
        // Magic and Skill keep whatever state they had.
        if (PlayerPrefs.GetInt("EnemyIndex") != 11){
            Magic.SetActive(true);
            Skill.SetActive(true);
            GiveUp.SetActive(true);
            next.SetActive(false);
        } else {
            TimeKeeperBattle time = GameObject.FindGameObjectWithTag("TimeKeeperBattle").GetComponent<TimeKeeperBattle>();
            if (time.isStopping){
                GiveUp.SetActive(true);
                next.SetActive(false);
            } else{
                Magic.SetActive(true);
                Skill.SetActive(true);
                GiveUp.SetActive(true);
                next.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens the confirmation box. The description comes from player.GetSkill(), so each Use method
    /// calls the player first to make that skill the selected one. The skill argument is the
    /// PlayerPrefs key holding its remaining uses; at 0 only Ok is shown, so a used-up skill can be
    /// read about but not confirmed. Back2 is hidden while the box is open, and OkButton or
    /// NoButton bring it back.
    /// </summary>
    private void OpenInfo(string skill){
        InfoBox.SetActive(true);
        Yes.SetActive(true);
        No.SetActive(true);
        Ok.SetActive(false);
        Back2.SetActive(false);
        InfoText.text = player.GetSkill().GetInfo();        
        if (PlayerPrefs.GetInt(skill) == 0) {
            Yes.SetActive(false);
            No.SetActive(false);
            Ok.SetActive(true);
        }
    }

    /// <summary>
    /// Each Use method below follows the same pattern: the player call selects the skill, then
    /// OpenInfo opens the box under that skill's count key, which is also the name YesButton
    /// switches on.
    /// </summary>
    public void UseHeal(){
        player.UseHeal();
        OpenInfo("Heal");
    }

    public void UseLava(){
        player.UseLava();
        OpenInfo("Lava");
    }

    public void UsePrediction(){
        player.UsePrediction();
        OpenInfo("Prediction");
    }

    public void UseShield(){
        player.UseShield();
        OpenInfo("Shield");
    }

    public void UsePoison(){
        player.UsePoison();
        OpenInfo("Poison");
    }

    public void UseTransform(){
        player.UseTransform();
        OpenInfo("Transform");
    }

    public void UseLuckyDraw(){
        player.UseLuckyDraw();
        OpenInfo("Lucky Draw");
    }

    public void UseDoublePunch(){
        player.UseDoublePunch();
        OpenInfo("Double Punch");
    }

    public void UseAbsorb(){
        player.UseAbsorb();
        OpenInfo("Absorb");
    }

    public void UseReflection(){
        player.UseReflection();
        OpenInfo("Reflection");
    }

    public void UseBraveLance(){
        player.UseBraveLance();
        OpenInfo("Brave Lance");
    }

    public void UseSoulAttack(){
        player.UseSoulAttack();
        OpenInfo("Soul Attack");
    }

    public void UseBacktrack(){
        player.UseBacktrack();
        OpenInfo("Backtrack");
    }

    public void UseReset(){
        player.UseReset();
        OpenInfo("Reset");
    }


    public void OkButton(){
        InfoBox.SetActive(false);
        Back2.SetActive(true);
    }

    /// <summary>
    /// Confirms the selected skill. It marks the player as using a skill, hides the arrows and the
    /// current page's buttons, plays the skill's animation, lowers its stored count and calls
    /// StartMatch. Back2 and page are left alone, so BackSkill is not needed before the next turn.
    /// </summary>
    public void YesButton(){
        player.isUsingSkill = true;
        InfoBox.SetActive(false);
        Up.SetActive(false);
        Down.SetActive(false);
        
        if (page == 0) {
            this.Heal.SetActive(false);
            this.Lava.SetActive(false);
            this.Prediction.SetActive(false);
        } else if (page == 1) {
            this.Shield.SetActive(false);
            this.Poison.SetActive(false);
            this.DragonTransform.SetActive(false);
        } else if (page == 2) {
            this.LuckyDraw.SetActive(false);
            this.DoublePunch.SetActive(false);
            this.Absorb.SetActive(false);
        } else if (page == 3) {
            this.Reflection.SetActive(false);
            this.BraveLance.SetActive(false);
            this.SoulAttack.SetActive(false);
        } else if (page == 4) {
            this.Backtrack.SetActive(false);
            this.Reset.SetActive(false);
        } 

        BasicSkill s = player.GetSkill();
        switch(s.GetName()) {
            case "Heal":
                // Heal sets its count to 0 instead of subtracting one, so it can be used once
                // however many uses were stored.
                PlayerPrefs.SetInt("Heal", 0);
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().whiteOwl();
                if (PlayerPrefs.GetInt("EnemyIndex") == 0) {
                this.Arrow1.SetActive(false);
                GameObject.FindGameObjectWithTag("TutorialBattleDialogueManager").GetComponent<TutorialBattleDialogueManager>().DisplayNextSentence(); 
                }
                break;
            case "Lava":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Lava();
                PlayerPrefs.SetInt("Lava", PlayerPrefs.GetInt("Lava") - 1);
                break;
            case "Prediction":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Alice();
                PlayerPrefs.SetInt("Prediction", PlayerPrefs.GetInt("Prediction") - 1);
                break;
            case "Shield":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Shield();
                // Shield and Reflection both zero the enemy's damage before the match starts; any
                // other effect they have is outside this method.
                enemy.SetDamage(0);
                PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") - 1);
                break;
            case "Poison":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Poison();
                PlayerPrefs.SetInt("Poison", PlayerPrefs.GetInt("Poison") - 1);
                break;
            case "Transform":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Transform();
                PlayerPrefs.SetInt("Transform", PlayerPrefs.GetInt("Transform") - 1);
                break;
            case "Lucky Draw":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Cat();
                PlayerPrefs.SetInt("Lucky Draw", PlayerPrefs.GetInt("Lucky Draw") - 1);
                break;
            case "Double Punch":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().DoublePunch();
                PlayerPrefs.SetInt("Double Punch", PlayerPrefs.GetInt("Double Punch") - 1);
                break;
            case "Absorb":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Absorb();
                PlayerPrefs.SetInt("Absorb", PlayerPrefs.GetInt("Absorb") - 1);
                break;
            case "Reflection":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Reflect();
                enemy.SetDamage(0);
                PlayerPrefs.SetInt("Reflection", PlayerPrefs.GetInt("Reflection") - 1);
                break;
            case "Brave Lance": 
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Brave();
                // Missing HP as a whole-number percentage becomes a damage bonus. Example: HP 30
                // of 120 gives (1 - 0.25) * 100 = 75, truncated to 75, ratio 0.75, and damage 20
                // becomes (int)(20 * 1.75) = 35. HP 80 of 120 gives 33.33, truncated to 33, ratio
                // 0.33. At full HP the ratio is 0 and damage does not change.
                float val = (1 - ((float)player.GetHP() / (float)player.GetMaxHP())) * 100;
                // Casting to int truncates the percentage toward zero, so the bonus moves in
                // whole-percent steps.
                int rounded = (int)val;
                float ratio = (float)rounded / 100;
                player.SetDamage((int)((float)player.GetDamage() * (1 + ratio))); // increase by ratio
                // The ratio is also stored on the player, separately from the damage it has just
                // changed.
                player.specialIncrease = ratio;
                PlayerPrefs.SetInt("Brave Lance", PlayerPrefs.GetInt("Brave Lance") - 1);
                break;
            case "Soul Attack":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().SoulAtt();
                PlayerPrefs.SetInt("Soul Attack", PlayerPrefs.GetInt("Soul Attack") - 1);
                break;
            case "Backtrack":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Time();
                PlayerPrefs.SetInt("Backtrack", PlayerPrefs.GetInt("Backtrack") - 1);
                break;
            case "Reset":
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().ReReset();
                PlayerPrefs.SetInt("Reset", PlayerPrefs.GetInt("Reset") - 1);
                break;
        }
        // Runs for every skill name, even one that matched no case, so the match always starts
        // after Yes.
        battletype.StartMatch();
    }

    

    
    public void NoButton(){
        InfoBox.SetActive(false);
        Back2.SetActive(true);
    }

    /// <summary>
    /// Handles the end of a battle. Zero or negative HP returns to the start menu. Otherwise, if
    /// the player levels up, the level-up text is shown in place; if not, the first map loads.
    /// </summary>
    public void End(){
        if (player.GetHP() <= 0){
            SceneManager.LoadScene("StartMenu");
        }else{
            // on level up, show the level-up text
            if (player.CheckLevelUp()){
                // LevelUp runs before the HP text is built, so the text shows the HP and MaxHP
                // values stored in PlayerPrefs after the level-up.
                EndText.text = player.LevelUp();
                PlayerHPText.text = PlayerPrefs.GetInt("HP") + "/" + PlayerPrefs.GetInt("MaxHP");
                // The bar is drawn full because the value is set directly instead of taken from
                // the HP ratio.
                PlayerHP.fillAmount = 1f; // fill player hp 
            } else {
                SceneManager.LoadScene("First Map");
            }
            
        }
    }

    /// <summary>
    /// Help and OkHelp only show and hide the help panel; the battle state is not touched.
    /// </summary>
    public void Help(){
        HelpBox.SetActive(true);
    }

    public void OkHelp(){
        HelpBox.SetActive(false);
    }

    
}
