/*
 * Hands one dialogue and one answer per side to the manager found by the BasicDialogueManager tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BasicDialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;
    public Dialogue dialogue2;

    public Dialogue choice1;
    public Dialogue choice2;


    public Queue<Dialogue> branch1;
    public Queue<Dialogue> branch2;



    /// <summary>
    /// The queues are built here, so TriggerDialogue needs Start to have run; they pass by
    /// reference, and the manager's StartDialogue dequeues both answers, so a second trigger hands
    /// over empty queues.
    /// </summary>
    private void Start()
    {
        branch1 = new Queue<Dialogue>();
        branch2 = new Queue<Dialogue>();

        branch1.Enqueue(choice1);
        branch2.Enqueue(choice2);

    }
    public virtual void TriggerDialogue()
    {
        GameObject.FindGameObjectWithTag("BasicDialogueManager").GetComponent<BasicDialogueManager>().StartDialogue(dialogue, branch1, branch2);
    }

}
