/*
 * Builds the two one-item branch queues and starts point 19's branching dialogue. It also replays
 * dialogue2 after a return from battle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Point19Trigger : BasicDialogueTrigger
{
    void Start()
    {
        // The queues are rebuilt on each Start from choice1 and choice2. They must exist before
        // TriggerDialogue passes them to the manager.
        branch1 = new Queue<Dialogue>();
        branch2 = new Queue<Dialogue>();
        branch1.Enqueue(choice1);
        branch2.Enqueue(choice2);
        // Replays only when the player is returning (isBack nonzero) and PointIndex is still 19.
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 19)
        {
            GameObject.FindGameObjectWithTag("Point19").GetComponent<Point19Manager>().StartDialogue(dialogue2);
        }
    }
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 19);
        GameObject.FindGameObjectWithTag("Point19").GetComponent<Point19Manager>().StartDialogue(dialogue, branch1, branch2);
    }
}
