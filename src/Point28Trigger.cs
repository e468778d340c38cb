/*
 * Starts point 28's dialogue when it is triggered, and replays the follow-up dialogue after a
 * return from battle.
 */
using UnityEngine;

public class Point28Trigger : BasicDialogueTrigger
{
    void Start()
    {
        // Replays only when isBack is nonzero and PointIndex is 28.
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 28)
        {
            GameObject.FindGameObjectWithTag("Point28").GetComponent<Point28Manager>().StartDialogue(dialogue2);
        }
    }
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 28);
        GameObject.FindGameObjectWithTag("Point28").GetComponent<Point28Manager>().StartDialogue(dialogue);
    }
}
