/*
 * Saves PointIndex 5, then starts Point5's single unbranched conversation through the
 * Point5Manager tagged Point5.
 */
using UnityEngine;

public class Point5Trigger : BasicDialogueTrigger
{
    public override void TriggerDialogue() {
        PlayerPrefs.SetInt("PointIndex", 5);
        GameObject.FindGameObjectWithTag("Point5").GetComponent<Point5Manager>().StartDialogue(dialogue);
    }
}
