/*
 * Damage resolution for the Skeleton fight. Damage takes a result code, finds the Skeleton by tag
 * to read its shield flags, changes both sides' HP and returns the text to show.
 * CreateSpecialSentence2 runs the player's skill effect, or replaces Absorb with a fixed zero-heal
 * line while the Skeleton's skill is up. It then queues the text and clears the player's skill
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkeletonBattle : SpecificBattle
{
    public override string Damage(int result)
    {
        int damage;
        int damage2;
        // The tagged Skeleton supplies isUsingSkill and isBroken; the tie and enemy-win branches
        // use the inherited enemy for damage and HP instead.
        Skeleton newEnemy = GameObject.FindGameObjectWithTag("Skeleton").GetComponent<Skeleton>();
        //Player lose
        if (result == -1)
        {
            damage = newEnemy.GetDamage();
            player.SetHP(player.GetHP() - damage);
            GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            return "You -" + damage + " HP";
        }
        //player win
        else if (result == 1)
        {
            // Player win against a raised shield, with player damage 20: an intact shield lets 10
            // through and a broken one 40, while without the shield the full 20 applies.
            if (newEnemy.isUsingSkill && !newEnemy.isBroken)
            {
                damage = (int)(player.GetDamage() * 0.5);
                newEnemy.SetHP(newEnemy.GetHP() - damage);
                return "Skeleton is protected by the shield. Damage is reduced largely." + '\n' + enemy.GetName() + " -" + damage + " HP";
            }
            else if(newEnemy.isUsingSkill && newEnemy.isBroken)
            {
                damage = player.GetDamage() * 2;
                newEnemy.SetHP(newEnemy.GetHP() - damage);
                return "The shield is broken." + '\n' + newEnemy.GetName() + " -" + damage + " HP";
            }
            else
            {
                damage = player.GetDamage();
                newEnemy.SetHP(newEnemy.GetHP() - damage);
                return newEnemy.GetName() + " -" + damage + " HP";
            }
            
        }
        //tie
        else if (result == 0)
        {
            // Tie: each side takes 80% of the other's damage, truncated. With enemy damage 15 and
            // player damage 20, the player loses 12 and the enemy 16, or 8 behind an intact shield
            // and 32 behind a broken one.
            if (!newEnemy.isUsingSkill)
            {
                damage = (int)(enemy.GetDamage() * 0.8f);
                player.SetHP(player.GetHP() - damage);
                damage2 = (int)(player.GetDamage() * 0.8f);
                enemy.SetHP(enemy.GetHP() - damage2);
                // Only the unshielded tie, the loss and the enemy-win branch play the HP bar
                // animation.
                GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
                return enemy.GetName() + " -" + damage2 + " HP, You -" + damage + " HP.";
            }
            else if(!newEnemy.isBroken)
            {
                damage = (int)(enemy.GetDamage() * 0.8f);
                player.SetHP(player.GetHP() - damage);
                damage2 = (int)(player.GetDamage() * 0.8f);
                enemy.SetHP(enemy.GetHP() - (int)(0.5 * damage2));
                return "Skeleton is protected by the shield. Damage is reduced largely." + '\n' + enemy.GetName() + " -" + (int)(0.5 * damage2) + " HP,You -" + damage + " HP";
            }
            else
            {
                damage = (int)(enemy.GetDamage() * 0.8f);
                player.SetHP(player.GetHP() - damage);
                damage2 = (int)(player.GetDamage() * 0.8f);
                enemy.SetHP(enemy.GetHP() - (int)(2 * damage2));
                return "The shield is broken."+ '\n' + enemy.GetName() + " -" + 2 * damage2 + " HP,You -" + damage + " HP";
            }
            
        }
        //enemy win
        else
        {
            damage = enemy.GetDamage();
            player.SetHP(player.GetHP() - damage);
            GameObject.FindGameObjectWithTag("HPAnimation").GetComponent<HPBarAnimation>().TakeDamage();
            return "You -" + damage + " HP";
        }

    }

    public override void CreateSpecialSentence2()
    {
        string text = "";
        if (!enemy.isUsingSkill)
        {
            if (player.isUsingSkill)
            {
                text = player.GetSkill().Effect();
                player.GetSkill().Animation();
            }
        }
        else
        {
            if (player.isUsingSkill)
            {
                // While the Skeleton uses its skill, Absorb is replaced by a fixed zero-heal line
                // and its effect and animation are skipped; every other skill runs normally.
                if (player.GetSkill().GetName().Equals("Absorb"))
                {
                    text = "You recover 0 HP.";
                }
                else
                {
                    text = player.GetSkill().Effect();
                    player.GetSkill().Animation();
                }
            }
        }
        // The text is queued even when empty, and the player's skill flag is cleared so it doesn't
        // carry into the next turn.
        queue.Enqueue(text);
        player.isUsingSkill = false;
    }
}
