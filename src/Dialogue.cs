/*
 * Inspector-editable script: speaker names, sentences, and key positions for choices.
 */
using UnityEngine;

[System.Serializable]
public class Dialogue
{
    public string[] names;
    [TextArea(1,5)] public string[] dialogue;
    public int[] index;



}
