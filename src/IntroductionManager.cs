/*
 * Ends the introduction dialogue by resetting the saved Start and PointIndex values to -1 and
 * loading the first map.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class IntroductionManager : BasicDialogueManager
{
    public override void EndOfDialogue()
    {
        PlayerPrefs.SetInt("Start", -1);
        PlayerPrefs.SetInt("PointIndex", -1);
        SceneManager.LoadScene("First Map");

    }
}
