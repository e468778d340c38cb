/*
 * Builds the two one-dialogue branches for point 11 and starts its dialogue when triggered. After
 * the option 1 battle it resumes with dialogue2 instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Point11Trigger : BasicDialogueTrigger
{
    void Start()
    {
        branch1 = new Queue<Dialogue>();
        branch2 = new Queue<Dialogue>();
        branch1.Enqueue(choice1);
        branch2.Enqueue(choice2);

        // Only option 1 needs resuming, because option 2 ends the dialogue without leaving the
        // scene.
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 11 && PlayerPrefs.GetInt("Point11Option") == 1)
        {
            GameObject.FindGameObjectWithTag("Point11").GetComponent<Point11Manager>().StartDialogue(dialogue2);
        }
    }

    public override void TriggerDialogue()
    {
        // PointIndex is written first so the resume test above holds after a battle.
        PlayerPrefs.SetInt("PointIndex", 11);
        GameObject.FindGameObjectWithTag("Point11").GetComponent<Point11Manager>().StartDialogue(dialogue, branch1, branch2);
    }
}
