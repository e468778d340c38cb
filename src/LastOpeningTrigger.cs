/*
 * Starts the LastOpeningManager dialogue on scene start, choosing dialogue2 once PointIndex is 30,
 * which LastPointManager sets before the final battle, and dialogue otherwise.
 */
using UnityEngine;

public class LastOpeningTrigger : BasicDialogueTrigger
{
    private void Start()
    {
        if(PlayerPrefs.GetInt("PointIndex") == 30)
        {
            GameObject.FindGameObjectWithTag("LastOpening").GetComponent<LastOpeningManager>().StartDialogue(dialogue2);
        }
        else
        {
            GameObject.FindGameObjectWithTag("LastOpening").GetComponent<LastOpeningManager>().StartDialogue(dialogue);
        }
    }
}
