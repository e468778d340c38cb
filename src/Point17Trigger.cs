/*
 * Starts the point-17 dialogue. Every Start rebuilds two branch queues with one dialogue each,
 * then resumes with dialogue2 if isBack is nonzero and PointIndex is 17. TriggerDialogue records
 * PointIndex 17 and starts the main dialogue with both branches on the Point17Manager found by
 * tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Point17Trigger : BasicDialogueTrigger
{
    private void Start()
    {
        branch1 = new Queue<Dialogue>();
        branch2 = new Queue<Dialogue>();
        branch1.Enqueue(choice1);
        branch2.Enqueue(choice2);
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 17)
        {
            GameObject.FindGameObjectWithTag("Point17").GetComponent<Point17Manager>().StartDialogue(dialogue2);
        }
    }
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 17);
        GameObject.FindGameObjectWithTag("Point17").GetComponent<Point17Manager>().StartDialogue(dialogue,branch1,branch2);
    }
}
