/*
 * Starts the opening dialogue as soon as the scene starts, through the manager on the object
 * tagged "Map3Opening".
 */
using UnityEngine;

public class Map3OpeningTrigger : BasicDialogueTrigger
{
    private void Start()
    {
        GameObject.FindGameObjectWithTag("Map3Opening").GetComponent<Map3OpeningManager>().StartDialogue(dialogue);
    }
}
