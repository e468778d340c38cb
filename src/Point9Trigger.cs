/*
 * Starts Point9's branched conversation through the Point9Manager tagged Point9, using dialogue3
 * when Point9Option is 2 and dialogue otherwise. After that manager's battle, a scene start plays
 * dialogue2 instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point9Trigger : BasicDialogueTrigger
{
    public Dialogue dialogue3;
    // Start is called before the first frame update
    void Start()
    {
        branch1 = new Queue<Dialogue>();
        branch2 = new Queue<Dialogue>();
        branch1.Enqueue(choice1);
        branch2.Enqueue(choice2);

        if (PlayerPrefs.GetInt("isBack") != 0 && PlayerPrefs.GetInt("PointIndex") == 9)
        {
            //go back
            GameObject.FindGameObjectWithTag("Point9").GetComponent<Point9Manager>().StartDialogue(dialogue2);
        }
    }

    public override void TriggerDialogue() {
        // Saved first, so with Start 1 a reload reopens map 1 with the Point9 layout and the
        // isBack check in Start matches.
        PlayerPrefs.SetInt("PointIndex", 9);
        if (PlayerPrefs.GetInt("Point9Option") == 2)
        {
            //Option 2: second talk
            branch1 = new Queue<Dialogue>();
            branch2 = new Queue<Dialogue>();
            branch1.Enqueue(choice1);
            branch2.Enqueue(choice2);
            GameObject.FindGameObjectWithTag("Point9").GetComponent<Point9Manager>().StartDialogue(dialogue3, branch1, branch2);
        } else
        GameObject.FindGameObjectWithTag("Point9").GetComponent<Point9Manager>().StartDialogue(dialogue, branch1, branch2);
    }
}
