/*
 * Starts the opening dialogue as soon as this object starts, passing its dialogue to the manager
 * found under the "Map2Opening" tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Map2OpeningTrigger : BasicDialogueTrigger
{ 
    void Start()
    {
        GameObject.FindGameObjectWithTag("Map2Opening").GetComponent<Map2OpeningManager>().StartDialogue(dialogue);
    }
}
