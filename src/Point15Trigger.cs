/*
 * Starts the point-15 dialogue. On scene start it resumes with dialogue2 only when isBack is
 * nonzero and the saved PointIndex is 15. When triggered, it records PointIndex 15 and plays the
 * first dialogue.
 */
using UnityEngine;

public class Point15Trigger : BasicDialogueTrigger
{
    private void Start()
    {
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 15)
        {
            GameObject.FindGameObjectWithTag("Point15").GetComponent<Point15Manager>().StartDialogue(dialogue2);
        }
    }
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 15);
        GameObject.FindGameObjectWithTag("Point15").GetComponent<Point15Manager>().StartDialogue(dialogue);
    }
}
