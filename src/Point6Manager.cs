/*
 * Closes Point6's dialogue by hiding Point6, setting Point6BattleNumber to -1 so Point6Trigger
 * keeps it hidden, and adding 2 each to Alchemy, Holy and Curse.
 */
using UnityEngine;

public class Point6Manager : BasicDialogueManager {
    public GameObject Point6;

    public override void EndOfDialogue() {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point6.SetActive(false);
        PlayerPrefs.SetInt("Point6BattleNumber", -1);
        PlayerPrefs.SetInt("Alchemy", PlayerPrefs.GetInt("Alchemy") + 2);
        PlayerPrefs.SetInt("Holy", PlayerPrefs.GetInt("Holy") + 2);
        PlayerPrefs.SetInt("Curse", PlayerPrefs.GetInt("Curse") + 2);
    }
}
