/*
 * Closes each point 25 dialogue. On the final visit's ending, it grants stat rewards and retires
 * the point.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Point25Manager : BasicDialogueManager
{
    public GameObject Point25;
    public override void EndOfDialogue()
    {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        // The counter is 6 only after Point25Trigger's case 5 dialogue. That ending adds 3 each to
        // Alchemy, Holy and Curse and hides point 25. Earlier endings only close the UI.
        if (PlayerPrefs.GetInt("Point25BattleNumber") == 6)
        {
            PlayerPrefs.SetInt("Alchemy", PlayerPrefs.GetInt("Alchemy") + 3);
            PlayerPrefs.SetInt("Holy", PlayerPrefs.GetInt("Holy") + 3);
            PlayerPrefs.SetInt("Curse", PlayerPrefs.GetInt("Curse") + 3);
            Point25.SetActive(false);
        }
    }
}
