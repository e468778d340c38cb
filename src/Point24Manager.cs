/*
 * Closes each point 24 dialogue. Once the encounter counter kept by Point24Trigger reaches 7, it
 * unlocks point 26.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Point24Manager : BasicDialogueManager
{
    public GameObject Point24;
    public GameObject Point26;

    public GameObject Teacher;
    /// <summary>
    /// Only the teacher portrait exists here; any other speaker name hides it.
    /// </summary>
    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case "Teacher":
                Teacher.SetActive(true);
                break;
            default:
                Teacher.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// Point24Trigger's case 6 raises the counter to 7 and plays dialogue2. That dialogue's ending
    /// is the one that opens point 26 and sets isPoint26. Point 24 itself stays active.
    /// </summary>
    public override void EndOfDialogue()
    {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Teacher.SetActive(false);
        if (PlayerPrefs.GetInt("Point24BattleNumber") == 7)
        {
            Point26.SetActive(true);
            PlayerPrefs.SetInt("isPoint26", 1);
            PlayerPrefs.SetInt("PointIndex", 26);
        }
    }

}
