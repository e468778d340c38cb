/*
 * Starts point 26's dialogue when it is triggered, and replays the follow-up dialogue after a
 * return from battle.
 */
using UnityEngine;

public class Point26Trigger : BasicDialogueTrigger
{
    void Start()
    {
        // Replays only when isBack is nonzero and PointIndex is 26.
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 26)
        {
            GameObject.FindGameObjectWithTag("Point26").GetComponent<Point26Manager>().StartDialogue(dialogue2);
        }
    }
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 26);
        // Clears the isPoint26 flag that Point24Manager set when it unlocked this point.
        PlayerPrefs.SetInt("isPoint26", 0);
        GameObject.FindGameObjectWithTag("Point26").GetComponent<Point26Manager>().StartDialogue(dialogue);
    }
}
