/*
 * Saves PointIndex 22 and starts point 22's dialogue when it is triggered.
 */
using UnityEngine;

public class Point22Trigger : BasicDialogueTrigger
{
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 22);
        GameObject.FindGameObjectWithTag("Point22").GetComponent<Point22Manager>().StartDialogue(dialogue);
    }
}
