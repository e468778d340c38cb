/*
 * Trigger for point 14 that builds two branch queues in Start, each holding one dialogue. On
 * TriggerDialogue it saves PointIndex 14 and starts the main dialogue with both branches on the
 * Point14Manager found by tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Point14Trigger : BasicDialogueTrigger
{
    private void Start()
    {
        branch1 = new Queue<Dialogue>();
        branch2 = new Queue<Dialogue>();
        branch1.Enqueue(choice1);
        branch2.Enqueue(choice2);
    }
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 14);
        GameObject.FindGameObjectWithTag("Point14").GetComponent<Point14Manager>().StartDialogue(dialogue, branch1, branch2);
    }
}
