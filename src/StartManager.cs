/*
 * Sets up a battle scene on load from the stored EnemyIndex. It shows the player, enables the
 * chosen enemy's object along with that enemy's battle set-up object and music, and then enables
 * the shared battle system.
 */
using UnityEngine;

public class StartManager : MonoBehaviour
{
    // slime
    public GameObject Teacher;
    public GameObject Slime;

    // skeleton
    public GameObject Skeleton;

    // bat
    public GameObject Bat;

    //dragon
    public GameObject Dragon;

    // teddy bear
    public GameObject TeddyBear;

    // rabit
    public GameObject Rabbit;

    // witch
    public GameObject Witch;

    //knight
    public GameObject Knight;

    //ghost
    public GameObject Ghost;

    //sandglass
    public GameObject Sandglass;

    // time keeper
    public GameObject TimeKeeper;

    // evil wizard
    public GameObject EvilWizard;

    public GameObject BattleSystem;

    public GameObject SpecificBattle;

    public GameObject TutorialBattle;

    public GameObject SkeletonBattle;

    public GameObject BatBattle;

    public GameObject DragonBattle;

    public GameObject WitchBattle;

    public GameObject TimeKeeperBattle;

    public GameObject LastBattle;

    public GameObject TutorialBattleDialogueManager;

    public GameObject DialogueBox;

    public GameObject Help;

    public GameObject Player;

    public GameObject TutorialBg;

    public AudioSource bgm1;
    public AudioSource bgm2;
    public AudioSource bgm3;

    void Awake()
    {
        // Enabled before the switch, so the player shows for every index.
        Player.SetActive(true);


        GameObject currentEnemy = null;
        // GetInt gives 0 when EnemyIndex was never saved, which selects the tutorial set-up.
        // Several enemies share SpecificBattle; the rest have their own object.
        switch (PlayerPrefs.GetInt("EnemyIndex"))
        {
            // Only the tutorial turns on the dialogue box, its background and its dialogue
            // manager, hides Help, and plays bgm1.
            case 0:
                currentEnemy = Teacher;
                TutorialBattle.SetActive(true);
                DialogueBox.SetActive(true);
                TutorialBg.SetActive(true);
                Help.SetActive(false);
                TutorialBattleDialogueManager.SetActive(true);
                bgm1.Play();
                break;

            case 1:
                currentEnemy = Slime;
                SpecificBattle.SetActive(true);
                bgm2.Play();
                break;

            case 2:
                currentEnemy = Skeleton;
                SkeletonBattle.SetActive(true);
                bgm2.Play();
                break;

            case 3:
                currentEnemy = Bat;
                bgm2.Play();
                BatBattle.SetActive(true);
                break;

            case 4:
                currentEnemy = Dragon;
                bgm2.Play();
                DragonBattle.SetActive(true);
                break;

            case 5:
                currentEnemy = TeddyBear;
                bgm2.Play();
                SpecificBattle.SetActive(true);
                break;

            case 6:
                currentEnemy = Rabbit;
                bgm2.Play();
                SpecificBattle.SetActive(true);
                break;

            case 7:
                currentEnemy = Witch;
                bgm2.Play();
                WitchBattle.SetActive(true);
                break;

            case 8:
                currentEnemy = Knight;
                bgm2.Play();
                SpecificBattle.SetActive(true);
                break;

            case 9:
                currentEnemy = Ghost;
                bgm2.Play();
                SpecificBattle.SetActive(true);
                break;

            case 10:
                currentEnemy = Sandglass;
                bgm2.Play();
                SpecificBattle.SetActive(true);
                break;

            case 11:
                currentEnemy = TimeKeeper;
                bgm2.Play();
                TimeKeeperBattle.SetActive(true);
                break;

            // Only this last enemy uses bgm3 and LastBattle.
            case 12:
                currentEnemy = EvilWizard;
                bgm3.Play();
                LastBattle.SetActive(true);
                break;
        }

        // A value outside 0 to 12 leaves currentEnemy null, so this throws a
        // NullReferenceException and BattleSystem is not enabled.
        currentEnemy.SetActive(true);
        BattleSystem.SetActive(true);
    }
}
