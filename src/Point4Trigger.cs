/*
 * Saves PointIndex 4, then starts Point4's single unbranched conversation through the
 * Point4Manager tagged Point4.
 */
using UnityEngine;

public class Point4Trigger : BasicDialogueTrigger
{
    public override void TriggerDialogue() {
        PlayerPrefs.SetInt("PointIndex", 4);
        GameObject.FindGameObjectWithTag("Point4").GetComponent<Point4Manager>().StartDialogue(dialogue);
    }
}
