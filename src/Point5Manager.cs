/*
 * Ends Point5's conversation by hiding Alice and Point5, opening Point6 to Point9 together and
 * saving PointIndex 6. Between lines it swaps the Teacher and Alice portraits by speaker.
 */
using UnityEngine;

public class Point5Manager : BasicDialogueManager
{
    public GameObject Point5;
    public GameObject Point6;
    public GameObject Point7;
    public GameObject Point8;
    public GameObject Point9;
    public GameObject Teacher;
    public GameObject Alice;
    public override void EndOfDialogue()
    {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Alice.SetActive(false);
        Point5.SetActive(false);
        // All four points are shown whatever their battle counters. OpeningTrigger applies the
        // counter limits when the scene loads again at PointIndex 6.
        Point6.SetActive(true);
        Point7.SetActive(true);
        Point8.SetActive(true);
        Point9.SetActive(true);
        PlayerPrefs.SetInt("PointIndex", 6);
    }

    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case "Teacher":
                Alice.SetActive(false);
                this.Teacher.SetActive(true);
                break;
            case "Alice":
                this.Teacher.SetActive(false);
                Alice.SetActive(true);
                break;
            default:
                this.Teacher.SetActive(false);
                Alice.SetActive(false);
                break;
        }
    }
}
