/*
 * Saves PointIndex 23 and starts point 23's dialogue when it is triggered.
 */
using UnityEngine;

public class Point23Trigger : BasicDialogueTrigger
{
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 23);
        GameObject.FindGameObjectWithTag("Point23").GetComponent<Point23Manager>().StartDialogue(dialogue);
    }
}
