/*
 * Runs the opening tutorial dialogue. Index 6 writes battle setup keys to PlayerPrefs and loads
 * "Battle", and other key indexes go to Branch. Speaker names toggle the Teacher. Ending resets
 * "Start" to 0 and returns to "First Map".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialManager : BasicDialogueManager
{
	public GameObject Teacher;
    public override void EndOfDialogue()
    {
		DialogueBox.SetActive(false);
		nextButton.SetActive(false);
		PlayerPrefs.SetInt("Start", 0);
		SceneManager.LoadScene("First Map");
    }
    public override void IdentifyKeyIndex(int index)
    {
        if(index == 6)
		{
			PlayerPrefs.SetInt("isBack", 1);
			PlayerPrefs.SetInt("EnemyIndex", 0);
			PlayerPrefs.SetInt("PointIndex", -1);
			SceneManager.LoadScene("Battle");
		}
		else
			Branch();
    }
    public override void IdentifyChar(string name)
    {
        switch(name)
		{
			case "Teacher": this.Teacher.SetActive(true); break;
			// Any speaker other than "Teacher" hides the Teacher.
			default: this.Teacher.SetActive(false); break;
		}
    }
}
