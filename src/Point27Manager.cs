/*
 * Closes each point 27 dialogue. Once the saved battle counter reaches 5, it retires the point.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Point27Manager : BasicDialogueManager
{
    public GameObject Point27;

    public override void EndOfDialogue()
    {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        // The counter is 5 only after Point27Trigger's case 4 dialogue. That ending hides point 27
        // and saves PointIndex 28.
        if (PlayerPrefs.GetInt("Point27BattleNumber") == 5)
        {
            Point27.SetActive(false);
            PlayerPrefs.SetInt("PointIndex", 28);
        }

    }
}
