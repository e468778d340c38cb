/*
 * Ends the opening dialogue of the last area: once PointIndex is 30 it returns to the start menu;
 * otherwise it swaps the opening object for the LastPoint object and records PointIndex 29.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LastOpeningManager : BasicDialogueManager
{
    public GameObject LastPoint;
    public GameObject LastOpening;
    public override void EndOfDialogue()
    {
        // PointIndex 30 is written by LastPointManager just before the Battle scene loads.
        if (PlayerPrefs.GetInt("PointIndex") == 30)
        {
            SceneManager.LoadScene("StartMenu");
        }
        else
        {
            DialogueBox.SetActive(false);
            nextButton.SetActive(false);
            LastPoint.SetActive(true);
            LastOpening.SetActive(false);
            PlayerPrefs.SetInt("PointIndex", 29);
        }
        
    }
}
