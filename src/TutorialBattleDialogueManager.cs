/*
 * Scripts the tutorial battle's dialogue. At certain sentence indexes it shows mana stone, special
 * or give-up objects and arrows, clears the battle text and advances the dialogue. When the
 * dialogue ends it sets "isBack" and loads "First Map".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialBattleDialogueManager : BasicDialogueManager
{
	public GameObject ManaStone, Arrow1, Special, Arrow2, GiveUp;
	public override void EndOfDialogue()
	{
		PlayerPrefs.SetInt("isBack", 1);
		SceneManager.LoadScene("First Map");
	}
	public override void IdentifyKeyIndex(int index)
	{
		switch(index)
		{
			case 3:
				DisplayNextSentence();
				ManaStone.SetActive(true);
				Arrow1.SetActive(true);
				// With nextButton hidden, the dialogue only moves on through TutorialNext or
				// another caller of DisplayNextSentence.
				nextButton.SetActive(false);
				break;
			case 12:
				// The tagged objects are looked up on each call, so they must exist in the scene
				// when index 12 is reached.
				BasicBattleSystem bt = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
				TutorialBattle tbt = GameObject.FindGameObjectWithTag("TutorialBattle").GetComponent<TutorialBattle>();
				tbt.isShowingSkill = true;
				bt.battleText.text = string.Empty;
				Special.SetActive(true);
				Arrow2.SetActive(true);
				nextButton.SetActive(false);
				DisplayNextSentence();
				break;
			case 13:
				Arrow1.SetActive(true);
				DisplayNextSentence();
				break;
			case 23:
				BasicBattleSystem bt2 = GameObject.FindGameObjectWithTag("BattleSystem").GetComponent<BasicBattleSystem>();
				bt2.battleText.text = string.Empty;
				GiveUp.SetActive(true);
				currentIndex++;
				DisplayNextSentence();
				break;
		}
	}
	/// <summary>
	/// Public entry point that advances the dialogue while nextButton is hidden.
	/// </summary>
	public void TutorialNext()
	{
		DisplayNextSentence();
	}
}
