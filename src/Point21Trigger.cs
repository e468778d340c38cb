/*
 * Starts point 21's dialogue when it is triggered, and replays the follow-up dialogue after a
 * return from battle.
 */
using UnityEngine;

public class Point21Trigger : BasicDialogueTrigger
{
    void Start()
    {
        // Replays only when isBack is nonzero and PointIndex is 21.
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 21)
        {
            GameObject.FindGameObjectWithTag("Point21").GetComponent<Point21Manager>().StartDialogue(dialogue2);
        }
    }
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 21);
        GameObject.FindGameObjectWithTag("Point21").GetComponent<Point21Manager>().StartDialogue(dialogue);
    }
}
