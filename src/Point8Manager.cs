/*
 * Closes Point8's dialogue by hiding Point8, setting Point8BattleNumber to -1 so Point8Trigger
 * keeps it hidden, and adding 2 each to Alchemy, Holy and Curse.
 */
using UnityEngine;

public class Point8Manager : BasicDialogueManager {
    public GameObject Point8;

    public override void EndOfDialogue() {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point8.SetActive(false);
        PlayerPrefs.SetInt("Point8BattleNumber", -1);
        PlayerPrefs.SetInt("Alchemy", PlayerPrefs.GetInt("Alchemy") + 2);
        PlayerPrefs.SetInt("Holy", PlayerPrefs.GetInt("Holy") + 2);
        PlayerPrefs.SetInt("Curse", PlayerPrefs.GetInt("Curse") + 2);
    }
}
