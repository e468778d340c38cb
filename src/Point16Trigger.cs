/*
 * Starts the point-16 dialogue. On scene start it resumes with dialogue2 only when isBack is
 * nonzero and PointIndex is 16. When triggered, it records PointIndex 16 and plays the first
 * dialogue.
 */
using UnityEngine;

public class Point16Trigger : BasicDialogueTrigger
{
    private void Start()
    {
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 16)
        {
            GameObject.FindGameObjectWithTag("Point16").GetComponent<Point16Manager>().StartDialogue(dialogue2);
        }
    }
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 16);
        GameObject.FindGameObjectWithTag("Point16").GetComponent<Point16Manager>().StartDialogue(dialogue);
    }
}
