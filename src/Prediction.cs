/*
 * Prediction skill: Effect reads the enemy's previewed next action and its isGoingToUseSkill flag,
 * both set by the enemy's TakeAction. It plays the matching card animation on the tagged
 * CardAnimation object and returns a line announcing the prediction. GetInfo describes the skill
 * together with the remaining uses stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Prediction : BasicSkill
{
    public override string GetName()
    {
        return "Prediction";
    }

    public override string Effect()
    {
        BasicBattleSystem basicBattleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        BasicEnemy basicEnemy = basicBattleSystem.enemy;
        string action = basicEnemy.GetNextAction();
        // Each previewed plain action gets its own card animation; any other value plays no
        // animation, but the text is still returned.
        if (!basicEnemy.isGoingToUseSkill)
        {
            if (action == "Curse")
            {
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().PreCurse();
            }
            else if (action == "Holy")
            {
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().PreHoly();
            }
            else if (action == "Alchemy")
            {
                GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().PreAlc();
            }
            return "Alice: 「It will use " + basicEnemy.GetNextAction() + " in next turn.」" + '\n';
        }
        else
        {
            // When the skill is coming, the generic Pre animation plays and the text gives only
            // the magic type; for example, Bat's poison turn is announced as "Curse".
            GameObject.FindGameObjectWithTag("CardAnimation").GetComponent<CardAnimation>().Pre();
            return "Alice: 「It is going to use skill. The magic type is " + basicEnemy.GetNextAction() + ".」" + '\n';
        }
    }

    public override string GetInfo()
    {
        string info = "Magic Type: Alchemy " + '\n' + "Alice will predict the action of enemy in next turn." + '\n';
        if (PlayerPrefs.GetInt("Prediction") > 0)
        {
            info = info + "Available number:" + PlayerPrefs.GetInt("Prediction") + '\n' + "Do you want to use Prediction?";
        }
        else
        {
            info += "The skill is not available.";
        }
        return info;
    }
}
