/*
 * Bat fight rules on the shared battle base: Damage turns a round result code into HP changes and
 * a log line, and CreateSpecialSentence2 queues the player's skill text. The private isObserving
 * flag ties the Damage branches together: any code other than 1, 0 or -1 sets it, and from then on
 * the player's hits skip the darkness miss roll.
 */
using UnityEngine;
using System;

public class BatBattle : SpecificBattle
{
    /// <summary>
    /// Private, and never set back to false in this class, so once a round sets it, every later hit
    /// by the player lands for the rest of this object's life.
    /// </summary>
    private bool isObserving;

    public override void CreateSpecialSentence2()
    {
        string temps2 = String.Empty;
        if (player.isUsingSkill)
        {
            // Only a skill named exactly "Prediction" gets the darkness hint appended after its
            // Effect text; every other skill queues its Effect text alone.
            if (player.GetSkill().GetName().Equals("Prediction"))
            {
                temps2 = player.GetSkill().Effect() + "You can give up one turn to locate the rough position of the bat in the darkness.\n";
                player.GetSkill().Animation();
            }
            else
            {
                temps2 = player.GetSkill().Effect();
                player.GetSkill().Animation();
            }
        }
        // Enqueued even when empty, so each call adds exactly one entry; clearing the flag
        // afterwards means the next call queues an empty string unless the flag is set again.
        queue.Enqueue(temps2);
        player.isUsingSkill = false;
    }
    public override String Damage(int result)
    {
        int temp;
        if (result == 1)
        {
            // Range(0, 100) on ints yields 0 to 99, so rand <= 60 covers 61 of 100 values, about a
            // 61% miss chance while not observing; a miss changes no HP.
            int rand = UnityEngine.Random.Range(0, 100);
            if (!isObserving)
            {
                if (rand <= 60)
                {
                    battleSystem.miss = true;
                    return "It's too dark. You miss the target.";
                }
            }
            temp = player.GetDamage();
            enemy.SetHP(enemy.GetHP() - temp);
            GameObject.FindGameObjectWithTag("EnemyHPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            return enemy.GetName() + " -" + temp + " HP.";
        }
        else if (result == 0)
        {
            // Truncating cast: enemy damage 13 gives 10.4, applied as 10; the player's share on
            // the next lines is cut the same way.
            temp = (int)(enemy.GetDamage() * 0.8f);
            player.SetHP(player.GetHP() - temp);
            int temp2 = (int)(player.GetDamage() * 0.8f);
            enemy.SetHP(enemy.GetHP() - temp2);
            GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            GameObject.FindGameObjectWithTag("EnemyHPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            return enemy.GetName() + " -" + temp2 + " HP, You -" + temp + " HP.";
        }
        else if (result == -1)
        {
            temp = enemy.GetDamage();
            player.SetHP(player.GetHP() - temp);
            GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            return "You -" + temp + " HP.";
        }
        else
        {
            temp = enemy.GetDamage();
            player.SetHP(player.GetHP() - temp);
            GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            isObserving = true;
            return "You -" + temp + " HP. You sacrifice one turn to locate the bat in the darkness.";
        }
    }
}
