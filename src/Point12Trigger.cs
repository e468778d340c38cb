/*
 * Records 12 as the current point and starts the point 12 dialogue with whatever branch queues the
 * base class holds, since none are built here.
 */
using UnityEngine;

public class Point12Trigger : BasicDialogueTrigger
{
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 12);
        GameObject.FindGameObjectWithTag("Point12").GetComponent<Point12Manager>().StartDialogue(dialogue, branch1, branch2);
    }
}
