/*
 * Enemy whose Awake sets fixed stats and finds the player by tag, and whose TakeAction plays one
 * action this turn and plans the next. SkillEffect applies Soul Attack, which lowers the player's
 * max HP when the player's action is one of three listed ones.
 */
using UnityEngine;

public class Ghost : BasicEnemy
{
    private void Awake()
    {
        enemyName = "Ghost";
        skillName = "Soul Attack";
        enemyHP = 120;
        enemyMaxHP = 120;
        exp = 90;
        damage = 45;
        originalDamage = 45;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<BasicPlayer>();
    }
    public override void TakeAction()
    {
        // random1 chooses the action only on the first turn. Once nextAction has been set, the
        // action planned last turn is played instead, and random2 always plans the following turn.
        TakeRandom(0, 100);
        if (nextAction != null)
        {
            enemyAction = nextAction;
            if (isGoingToUseSkill)
            {
                isUsingSkill = true;
            }
        }
        else if (random1 <= 20)
        {
            enemyAction = "Alchemy";
        }
        else if (20 < random1 && random1 <= 50)
        {
            isUsingSkill = true;
            enemyAction = "Curse";
        }
        else if (50 < random1 && random1 < 70)
        {
            enemyAction = "Holy";
        }
        else
        {
            enemyAction = "Curse";
        }
        // The flag is cleared before the new roll so that only a random2 in 21–50 marks next
        // turn's Curse as a skill use.
        isGoingToUseSkill = false;

        if (random2 <= 20)
        {
            nextAction = "Alchemy";
        }
        else if (20 < random2 && random2 <= 50)
        {
            isGoingToUseSkill = true;
            nextAction = "Curse";
        }
        else if (50 < random2 && random2 < 70)
        {
            nextAction = "Holy";
        }
        else
        {
            nextAction = "Curse";
        }
    }

    public override string SkillEffect()
    {
        // Any other player action leaves max HP unchanged and adds no text.
        if (player.GetPlayerAction().Equals("Alchemy") || player.GetPlayerAction().Equals("No Action") || player.GetPlayerAction().Equals("Curse"))
        {
            player.SetMaxHP(player.GetMaxHP() - 40);
            // Current HP is cut to the new cap; for example, HP 150 with max 180 becomes max 140
            // and HP 140.
            if (player.GetHP() > player.GetMaxHP())
            {
                player.SetHP(player.GetMaxHP());
            }
            return "Ghost attacks your soul. Max HP -40.\n";
        }
        else
        {
            return string.Empty;
        }
    }
}
