/*
 * Closes Point7's dialogue by hiding Point7, setting Point7BattleNumber to -1 so Point7Trigger
 * keeps it hidden, and adding 2 each to Alchemy, Holy, Curse and Shield.
 */
using UnityEngine;

public class Point7Manager : BasicDialogueManager {
    public GameObject Point7;

    public override void EndOfDialogue() {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point7.SetActive(false);
        PlayerPrefs.SetInt("Point7BattleNumber", -1);
        PlayerPrefs.SetInt("Alchemy", PlayerPrefs.GetInt("Alchemy") + 2);
        PlayerPrefs.SetInt("Holy", PlayerPrefs.GetInt("Holy") + 2);
        PlayerPrefs.SetInt("Curse", PlayerPrefs.GetInt("Curse") + 2);
        PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") + 2);
    }
}
