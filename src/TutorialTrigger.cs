/*
 * Chooses the tutorial dialogue at scene start: dialogue2 after a return with "Start" at -1,
 * otherwise dialogue.
 */
using UnityEngine;

public class TutorialTrigger : BasicDialogueTrigger
{
	void Start()
	{
		// GetInt returns 0 for missing keys, so a fresh save takes the else branch.
		if(PlayerPrefs.GetInt("Start") == -1 && PlayerPrefs.GetInt("isBack") != 0)
			GameObject.FindGameObjectWithTag("Tutorial").GetComponent<TutorialManager>().StartDialogue(dialogue2);
		else
		  	GameObject.FindGameObjectWithTag("Tutorial").GetComponent<TutorialManager>().StartDialogue(dialogue);
	}
}
