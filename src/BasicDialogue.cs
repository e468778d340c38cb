/*
 * Inspector-editable lists of speaker names, sentences and integer indices.
 */
using UnityEngine;

[System.Serializable]
public class BasicDialogue
{
    [TextArea(1, 2)] public string[] names;
    [TextArea(1, 5)] public string[] dialogueSentences;
    public int[] index;

}
