/*
 * Ends Point2's conversation by hiding Point2 and the Teacher portrait, showing Point3 and saving
 * PointIndex 3. The Teacher portrait shows only from dialogue index 4 on.
 */
using UnityEngine;

public class Point2Manager : BasicDialogueManager
{
    public GameObject Point2;
    public GameObject Point3;
    public GameObject Teacher;
    public override void EndOfDialogue()
    {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point2.SetActive(false);
        Point3.SetActive(true);
        this.Teacher.SetActive(false);
        PlayerPrefs.SetInt("PointIndex", 3);
    }

    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case "Teacher":
                // Before currentIndex 4, a Teacher line leaves the portrait in whatever state it
                // already has.
                if(currentIndex>=4) this.Teacher.SetActive(true);
                break;
            default:
                this.Teacher.SetActive(false);
                break;
        }
    }
}
