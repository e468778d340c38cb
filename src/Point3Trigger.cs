/*
 * Builds Point3's two branch queues and starts its conversation through the Point3Manager tagged
 * Point3. When the scene starts again after that manager's battle, it plays dialogue2 instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Point3Trigger : BasicDialogueTrigger
{
    // Start is called before the first frame update
    void Start()
    {
        branch1 = new Queue<Dialogue>();
        branch2 = new Queue<Dialogue>();
        branch1.Enqueue(choice1);
        branch2.Enqueue(choice2);

        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 3)
        {
            //go back
            PlayerPrefs.SetInt("Point3Choice", 0);
            GameObject.FindGameObjectWithTag("Point3").GetComponent<Point3Manager>().StartDialogue(dialogue2);
        }
    }


    public override void TriggerDialogue() {
        // Saved so that a reload shows map 1 with Point3 and the isBack check in Start matches.
        PlayerPrefs.SetInt("PointIndex", 3);
        GameObject.FindGameObjectWithTag("Point3").GetComponent<Point3Manager>().StartDialogue(dialogue, branch1, branch2);
    }
}
