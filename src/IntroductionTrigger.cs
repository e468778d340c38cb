/*
 * Starts the introduction dialogue through the tagged manager as soon as this object starts.
 */
using UnityEngine;

public class IntroductionTrigger : BasicDialogueTrigger
{
    void Start()
    {
        GameObject.FindGameObjectWithTag("Introduction").GetComponent<IntroductionManager>().StartDialogue(dialogue);
    }
}
