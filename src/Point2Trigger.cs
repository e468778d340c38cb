/*
 * Saves PointIndex 2, then starts Point2's single conversation, which has no branches.
 */
using UnityEngine;

public class Point2Trigger : BasicDialogueTrigger
{
    public override void TriggerDialogue() {
        PlayerPrefs.SetInt("PointIndex", 2);
        GameObject.FindGameObjectWithTag("Point2").GetComponent<Point2Manager>().StartDialogue(dialogue);
    }
}
