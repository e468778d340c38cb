/*
 * Prepares the two branch queues for point 20 and starts its branching dialogue. After a battle,
 * it replays dialogue2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Point20Trigger : BasicDialogueTrigger
{
    void Start()
    {
        // Each queue holds a single dialogue, choice1 or choice2, and TriggerDialogue hands both
        // queues to the manager.
        branch1 = new Queue<Dialogue>();
        branch2 = new Queue<Dialogue>();
        branch1.Enqueue(choice1);
        branch2.Enqueue(choice2);
        // Also requires Point20Option 1, because only that option leaves for battle; other choices
        // never come back here.
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 20 && PlayerPrefs.GetInt("Point20Option") == 1)
        {
            GameObject.FindGameObjectWithTag("Point20").GetComponent<Point20Manager>().StartDialogue(dialogue2);
        }
    }
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 20);
        GameObject.FindGameObjectWithTag("Point20").GetComponent<Point20Manager>().StartDialogue(dialogue, branch1, branch2);
    }
}
