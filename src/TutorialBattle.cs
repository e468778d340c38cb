/*
 * Sets up the tutorial battle screen from the shared battle system and starts its dialogue. It
 * also types a timed sequence of description sentences that ends by revealing a dialogue-advance
 * button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialBattle : SpecificBattle
{
    public bool isShowingSkill = false;
    public GameObject DialogueNext;
    /// <summary>
    /// Copies the enemy and player from the battle system and hides its next button. It then fills
    /// both HP texts and bars before starting the tutorial dialogue.
    /// </summary>
    void Start()
    {
        queue = new Queue<string>();
        battleSystem = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
        enemy = battleSystem.enemy;
        player = battleSystem.player;
        battleSystem.next.SetActive(false);
        battleSystem.PlayerHPText.text = player.GetHP() + "/" + player.GetMaxHP();
        battleSystem.EnemyHPText.text = enemy.GetHP() + "/" + enemy.GetMaxHP();
        // The float casts avoid integer division. For example, 150/200 gives a fill of 0.75
        // instead of 0.
        battleSystem.EnemyHP.fillAmount = (float)enemy.GetHP() / (float)enemy.GetMaxHP();
        battleSystem.PlayerHP.fillAmount = (float)player.GetHP() / (float)player.GetMaxHP();
        GameObject.FindGameObjectWithTag("TutorialBattleDialogueManager").GetComponent<TutorialBattleDialogueManager>().StartDialogue(dialogue);
    }
    /// <summary>
    /// The delays add up to 4.7 seconds. The later typing coroutines are started without waiting
    /// for the earlier ones to finish. DialogueNext appears only after the last delay.
    /// </summary>
    public override IEnumerator BattleDescreption()
    {
        battleSystem.battleText.text = string.Empty;
        CreateNormalSentences();
        yield return new WaitForSeconds(2.2f);
        base.StartCoroutine(TypeSentences());
        yield return new WaitForSeconds(1.7f);
        CreateSpecialSentences1();
        base.StartCoroutine(TypeSentences());
        yield return new WaitForSeconds(0.6f);
        CreateSpecialSentence2();
        base.StartCoroutine(TypeSentences());
        yield return new WaitForSeconds(0.2f);
        CreateSpecialSentence3();
        base.StartCoroutine(TypeSentences());
        DialogueNext.SetActive(true);
    }
}
