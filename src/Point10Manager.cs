/*
 * Runs the dialogue at point 10, which can branch into battles and ends by unlocking the Lucky
 * Draw skill. IdentifyKeyIndex reacts to key dialogue indices, using the choice stored under
 * "Point10Option". A battle is started by setting "isBack" (and sometimes "EnemyIndex") and
 * loading the Battle scene; Point10Trigger.Start checks those values to resume the dialogue
 * afterwards. EndOfDialogue either chains into the trigger's special3 dialogue or closes this
 * point and opens point 11.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Point10Manager : BasicDialogueManager
{
    override public void IdentifyKeyIndex(int index)
    {
        switch (index)
        {
            // Index 11 starts a battle against enemy 5, but only for choice 2; with any other
            // choice it does nothing.
            case 11:
                if (PlayerPrefs.GetInt("Point10Option") == 2)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    PlayerPrefs.SetInt("EnemyIndex", 5);
                    SceneManager.LoadScene("Battle");
                }
                break;
            // Index 1 starts a battle only for choice 1 when EnemyIndex already holds 4.
            // EnemyIndex is not written here, so the battle uses that stored 4.
            case 1:
                if (PlayerPrefs.GetInt("Point10Option") == 1 && PlayerPrefs.GetInt("EnemyIndex") == 4)
                {
                    PlayerPrefs.SetInt("isBack", 1);
                    SceneManager.LoadScene("Battle");
                }
                break;
            // Every other key index is handed to the base class's Branch.
            default:
                Branch();
                break;
        }
    }

    override public void EndOfDialogue()
    {
        // With choice 1 and EnemyIndex 0, EnemyIndex is set to 5 before special3 plays. When
        // special3 then ends, this test fails and the else path closes the point, so special3 does
        // not repeat.
        if (PlayerPrefs.GetInt("Point10Option") == 1 && PlayerPrefs.GetInt("EnemyIndex") == 0)
        {
            PlayerPrefs.SetInt("EnemyIndex", 5);
            StartDialogue(GameObject.FindGameObjectWithTag("Point10").GetComponent<Point10Trigger>().special3);
        }
        else
        {
            Teacher.SetActive(false);
            Bear.SetActive(false);
            Alice.SetActive(false);
            DialogueBox.SetActive(false);
            nextButton.SetActive(false);
            Point10.SetActive(false);
            Point11.SetActive(true);
            // Grants the Lucky Draw skill with one stored use. Writing PointIndex 11 matches the
            // check in Point11Trigger.Start.
            PlayerPrefs.SetInt("hasLucky Draw", 1);
            PlayerPrefs.SetInt("Lucky Draw", 1);
            PlayerPrefs.SetInt("PointIndex", 11);
        }
    }

    override public void IdentifyChar(string name)
    {
        switch (name)
        {
            // Each case sets all four portraits explicitly, so only the current speaker stays
            // visible whatever was shown before.
            case "Teacher":
                Bear.SetActive(false);
                Alice.SetActive(false);
                Cat.SetActive(false);
                Teacher.SetActive(true);
                break;
            case "Teddy Bear":
                Bear.SetActive(true);
                Teacher.SetActive(false);
                Cat.SetActive(false);
                Alice.SetActive(false);
                break;
            case "Alice":
                Bear.SetActive(false);
                Teacher.SetActive(false);
                Alice.SetActive(true);
                Cat.SetActive(false);
                break;
            case "Ticket":
                Bear.SetActive(false);
                Teacher.SetActive(false);
                Alice.SetActive(false);
                Cat.SetActive(true);
                break;
            // An unknown speaker hides all four portraits.
            default:
                Bear.SetActive(false);
                Teacher.SetActive(false);
                Alice.SetActive(false);
                Cat.SetActive(false);
                break;
        }
    }

    public GameObject Point10;
    public GameObject Point11;
    public GameObject Teacher;
    public GameObject Alice;
    public GameObject Bear;
    public GameObject Cat;
}
