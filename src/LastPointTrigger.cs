/*
 * Records PointIndex 29 and starts the dialogue on the LastPointManager found by the LastPoint
 * tag.
 */
using UnityEngine;

public class LastPointTrigger : BasicDialogueTrigger
{
    public override void TriggerDialogue()
    {
        PlayerPrefs.SetInt("PointIndex", 29);
        GameObject.FindGameObjectWithTag("LastPoint").GetComponent<LastPointManager>().StartDialogue(dialogue);
    }
}
