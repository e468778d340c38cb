/*
 * Defines the tutorial enemy. It has fixed stats and picks its action in response to the player's
 * last action, with a special case while the tutorial battle is showing a skill.
 */
using UnityEngine;

public class Teacher : BasicEnemy
{
    /// <summary>
    /// The stats are set in Awake, so they exist before any Start. The player reference depends on
    /// an object tagged Player already being in the scene.
    /// </summary>
    void Awake()
    {
        enemyName = "Teacher";
        enemyHP = 200;
        enemyMaxHP = 200;
        exp = 0;
        damage = 30;
        originalDamage = 30;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
    }
    /// <summary>
    /// Alchemy is answered with Curse, and Curse with Holy. Any other action string matches no case
    /// and leaves enemyAction unchanged.
    /// </summary>
    public override void TakeAction()
    {
        TutorialBattle battle = GameObject.FindGameObjectWithTag("TutorialBattle").GetComponent<TutorialBattle>();
        switch (player.GetPlayerAction())
        {
            case "Alchemy":
                enemyAction = "Curse";
                break;
            case "Curse":
                enemyAction = "Holy";
                break;
            case "Holy":
                // Holy is answered with Alchemy, except while the battle is showing a skill, when
                // Curse is chosen instead.
                if (battle.isShowingSkill)
                {
                    enemyAction = "Curse";
                }
                else
                {
                    enemyAction = "Alchemy";
                }
                break;
        }
    }
}
