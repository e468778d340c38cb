/*
 * Closes Point4's conversation by showing Point5, adding 2 each to Alchemy, Holy and Curse,
 * setting hasPrediction to 1 and saving PointIndex 5. Between lines it swaps the Teacher and Alice
 * portraits so that at most one is shown per speaker.
 */
using UnityEngine;

public class Point4Manager : BasicDialogueManager
{
    public GameObject Point4;
    public GameObject Point5;
    public GameObject Teacher;
    public GameObject Alice;
    public override void EndOfDialogue()
    {
        DialogueBox.SetActive(false);
        nextButton.SetActive(false);
        Point4.SetActive(false);
        Point5.SetActive(true);
        // Each run of EndOfDialogue adds another 2. Example: the new-game value of 10 becomes 12.
        PlayerPrefs.SetInt("Alchemy", PlayerPrefs.GetInt("Alchemy") + 2);
        PlayerPrefs.SetInt("Holy", PlayerPrefs.GetInt("Holy") + 2);
        PlayerPrefs.SetInt("Curse", PlayerPrefs.GetInt("Curse") + 2);
        PlayerPrefs.SetInt("hasPrediction", 1);
        PlayerPrefs.SetInt("PointIndex", 5);
    }

    public override void IdentifyChar(string name)
    {
        switch (name)
        {
            case "Teacher":
                Alice.SetActive(false);
                this.Teacher.SetActive(true);
                break;
            // Girl and Alice are handled the same way.
            case "Girl":
                this.Teacher.SetActive(false);
                Alice.SetActive(true);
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
