/*
 * Applies a skill whose effect is picked at random each time it is used. It finds the battle
 * system by tag, takes its player and enemy, rolls a number and applies one of four outcomes: a
 * heal, extra damage to the enemy, a loss of magic counts, or 20 HP lost. Each outcome plays its
 * card animation and returns a line for the battle log. Three of the outcomes then roll again to
 * store a recharge flag in PlayerPrefs under "Lucky Draw", which GetInfo reads back to show
 * whether the skill is available.
 */
using UnityEngine;

public class LuckyDraw : BasicSkill
{
    override public string GetName()
    {
        return "Lucky Draw";
    }

    override public string Effect()
    {
        BasicBattleSystem battlesystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        BasicPlayer player = battlesystem.player;
        BasicEnemy enemy = battlesystem.enemy;
        // Random.Range with int bounds excludes the upper bound, so result is 0 to 99. A roll of 0
        // fails every "> 0" test and lands in the final else branch with 76 to 99, so each of the
        // four outcomes covers exactly 25 values.
        int result = Random.Range(0, 100);
        string info = string.Empty;

        if (result > 0 && result <= 25)
        {
            // Adds half of max HP, truncated, then clamps. With max 75 and HP 60, 60 + 37 = 97 is
            // cut back to 75.
            player.SetHP(player.GetHP() + (int)(player.GetMaxHP() * 0.5));
            if (player.GetHP() > player.GetMaxHP())
            {
                player.SetHP(player.GetMaxHP());
            }
            GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().LuckyDraw();
            // The text shows the full half of max HP (37 in the example above), not the amount
            // actually restored after clamping.
            info = "You are healed by the Ticket. +" + (int)(player.GetMaxHP() * 0.5) + " HP.\n";
        }
        else if (result > 25 && result <= 50)
        {
            // The enemy loses HP equal to the player's current damage stat, on top of whatever the
            // turn already dealt.
            enemy.SetHP(enemy.GetHP() - player.GetDamage());
            GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().FollowUp();
            info = "Ticket gives " + enemy.GetName() + " a follow-up attack. -" + player.GetDamage() + " HP.\n";
        }
        else if (result > 50 && result <= 75)
        {
            // Each of the three magic counts drops by one, but a count already at 0 is written
            // back as 0, so this outcome cannot take a zero count negative.
            if (PlayerPrefs.GetInt("Alchemy") == 0)
            {
                PlayerPrefs.SetInt("Alchemy", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Alchemy", PlayerPrefs.GetInt("Alchemy") - 1);
            }
            if (PlayerPrefs.GetInt("Holy") == 0)
            {
                PlayerPrefs.SetInt("Holy", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Holy", PlayerPrefs.GetInt("Holy") - 1);
            }
            if (PlayerPrefs.GetInt("Curse") == 0)
            {
                PlayerPrefs.SetInt("Curse", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Curse", PlayerPrefs.GetInt("Curse") - 1);
            }
            GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().MinusCard();
            info = "Ticket absorbs the Mana from Mana Stone. All types of basic magic -1.\n";
        }
        else
        {
            // This branch returns early, so it skips the recharge roll below, and it does not
            // clamp HP at zero.
            player.SetHP(player.GetHP() - 20);
            GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Minus20HP();
            return "Ticket accidently attack you. - 20HP\n";
        }

        // randomNumber is 0 to 99, and "<= 50" matches 51 of those values. The flag is set to 1,
        // not incremented, so this path alone never stores more than one use.
        int randomNumber = Random.Range(0, 100);
        if (randomNumber <= 50)
        {
            PlayerPrefs.SetInt("Lucky Draw", 1);
            info = info + "Ticket is able to attack again.\n";
        }
        return info;
    }

    override public string GetInfo()
    {
        string basicInfo = "Magic Type: Curse \n" + 
                "This attack may recharge itself. It will have one of four following effects:\n" + 
                 "(1) Recover 50% HP. (2) Give enemy a follow-up attack.\n" +
                 "(3) Decrease number of all types of basic magic by 1." +
                 "(4) -20 HP. \n";
        // Any stored count above zero counts as available, and that count is shown in the text.
        if (PlayerPrefs.GetInt("Lucky Draw") > 0)
        {
            basicInfo = basicInfo + "Available number:" + PlayerPrefs.GetInt("Lucky Draw") + "  Do you want to use Lucky Draw?";
        }
        else
        {
            basicInfo = basicInfo + "The skill is not available.";
        }
        return basicInfo;
    }
}
