/*
 * Starts the point 10 dialogue. TriggerDialogue plays the main dialogue with two one-dialogue
 * choice branches. Start either resumes with a follow-up dialogue after a battle or does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Point10Trigger : BasicDialogueTrigger
{
    public Dialogue special1;
    public Dialogue special2;
    /// <summary>
    /// special3 is also fetched by Point10Manager.EndOfDialogue through the "Point10" tag.
    /// </summary>
    public Dialogue special3;

    void Start()
    {
        // The branch queues are built here so they exist before TriggerDialogue passes them to the
        // manager.
        branch1 = new Queue<Dialogue>();
        branch2 = new Queue<Dialogue>();
        branch1.Enqueue(choice1);
        branch2.Enqueue(choice2);

        // Both resume tests need isBack set and PointIndex still 10. Choice 1 resumes with
        // special3 and choice 2 with dialogue2; otherwise nothing starts until TriggerDialogue is
        // called.
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 10 && PlayerPrefs.GetInt("Point10Option") == 1)
        {
            GameObject.FindGameObjectWithTag("Point10").GetComponent<Point10Manager>().StartDialogue(special3);
        }
        else if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 10 && PlayerPrefs.GetInt("Point10Option") == 2)
        {
            GameObject.FindGameObjectWithTag("Point10").GetComponent<Point10Manager>().StartDialogue(dialogue2);
        }
    }

    public override void TriggerDialogue()
    {
        // PointIndex is written before the dialogue starts, so a battle launched from it returns
        // to a state that Start recognises as point 10.
        PlayerPrefs.SetInt("PointIndex", 10);
        GameObject.FindGameObjectWithTag("Point10").GetComponent<Point10Manager>().StartDialogue(dialogue, branch1, branch2);
    }
}
