/*
 * Builds Point1's two branch queues, each holding one choice dialogue, and starts the conversation
 * through the Point1Manager on the object tagged Point1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Point1Trigger : BasicDialogueTrigger
{
    // Start is called before the first frame update
    void Start()
    {
        branch1 = new Queue<Dialogue>();
        branch2 = new Queue<Dialogue>();
        branch1.Enqueue(choice1);
        branch2.Enqueue(choice2);

        // Point1Manager sets isBack to 1 before it loads the Battle scene. A later Start that
        // finds that flag with PointIndex still 1 plays dialogue2 right away.
        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 1)
        {
            //go back
            GameObject.FindGameObjectWithTag("Point1").GetComponent<Point1Manager>().StartDialogue(dialogue2);
        }
    }

    public override void TriggerDialogue() {
        // Saved first, so OpeningTrigger and the isBack check above see PointIndex 1 if a battle
        // is loaded during this conversation.
        PlayerPrefs.SetInt("PointIndex", 1);
        GameObject.FindGameObjectWithTag("Point1").GetComponent<Point1Manager>().StartDialogue(dialogue, branch1, branch2);
    }
}
