/*
 * Starts point 18's dialogue when it is triggered, and replays the follow-up dialogue when the
 * scene starts again after a battle.
 */
using UnityEngine;

public class Point18Trigger : BasicDialogueTrigger
{
    void Start()
    {
        // Replays only when isBack is nonzero and PointIndex is still 18, which TriggerDialogue
        // saved before the battle.
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 18)
        {
            GameObject.FindGameObjectWithTag("Point18").GetComponent<Point18Manager>().StartDialogue(dialogue2);
        }
    }
    public override void TriggerDialogue()
    {
        // The index is saved before the dialogue starts, so Start can recognise this point on
        // return.
        PlayerPrefs.SetInt("PointIndex", 18);
        GameObject.FindGameObjectWithTag("Point18").GetComponent<Point18Manager>().StartDialogue(dialogue);
    }
}
