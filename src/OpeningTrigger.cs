/*
 * Restores the map scene from saved PlayerPrefs progress when it starts, by activating the map and
 * event point objects that the saved state calls for. The "Start" key is checked first. A value of
 * 0 begins a new game: it resets the player's stats and the first map's progress keys, then hands
 * the opening conversation to the OpeningManager on the object tagged Opening. Otherwise
 * "PointIndex" picks the case. At indexes 9, 15 and 28, "Start" also decides whether the player is
 * still on the earlier map or entering the next one. Battle counters and flags saved by the point
 * scripts decide which optional points are shown again.
 */
using UnityEngine;

public class OpeningTrigger : MonoBehaviour
{
    /// <summary>
    /// Scene objects assigned in the Inspector. Start only switches them on, except LastMap, which
    /// the PointIndex 30 case can switch back off.
    /// </summary>
    public GameObject TutorialBackground;
    public GameObject Map1;
    public GameObject Map2;
    public GameObject Map3;
    public GameObject LastMap;
    /// <summary>
    /// Conversation passed to OpeningManager.StartDialogue, only in the new-game case.
    /// </summary>
    public Dialogue dialogue;
    public GameObject Introduction;
    public GameObject TutorialOpening;
    /// <summary>
    /// Point objects, one per saved PointIndex. Some cases show several at once, so that optional
    /// battle points stay reachable next to the main one.
    /// </summary>
    public GameObject Point1;
    public GameObject Point2;
    public GameObject Point3;
    public GameObject Point4;
    public GameObject Point5;
    public GameObject Point6;
    public GameObject Point7;
    public GameObject Point8;
    public GameObject Point9;
    public GameObject Opening2;
    public GameObject Point10;
    public GameObject Point11;
    public GameObject Point12;
    public GameObject Point13;
    public GameObject Point14;
    public GameObject Point15;
    public GameObject Opening3;
    public GameObject Point16;
    public GameObject Point17;
    public GameObject Point18;
    public GameObject Point19;
    public GameObject Point20;
    public GameObject Point21;
    public GameObject Point22;
    public GameObject Point23;
    public GameObject Point24;
    public GameObject Point25;
    public GameObject Point26;
    public GameObject Point27;
    public GameObject Point28;
    public GameObject LastOpening;
    public GameObject LastPoint;


    // Start is called before the first frame update
    void Start()
    {
        // This check sits outside the else-if chain below, so with Start at -2 the introduction
        // shows and a PointIndex case can still activate a map too. With PointIndex 0, none of
        // those cases matches, so only the introduction appears.
        if (PlayerPrefs.GetInt("Start") == -2) {
            //Game Start
            Introduction.SetActive(true);
        }

        // Only the first matching case in this chain runs, and the Start tests come before any
        // PointIndex test. So Start -1 or 0 wins over whatever PointIndex is saved, and a
        // PointIndex that matches no case activates nothing.
        if (PlayerPrefs.GetInt("Start") == -1) {
            //Game Start
            TutorialBackground.SetActive(true);
            TutorialOpening.SetActive(true);
        } else if (PlayerPrefs.GetInt("Start") == 0) {
            //Game Start
            Map1.SetActive(true);
            // Resets PointIndex to 0 and sets the numeric stats, the has* flags, the Lava,
            // Prediction, Poison and Shield values and the three first-map battle counters to
            // starting values. The Start key itself is left at 0 here.
            PlayerPrefs.SetInt("PointIndex", 0);
            PlayerPrefs.SetInt("Heal", 1);
            PlayerPrefs.SetInt("Alchemy", 10);
            PlayerPrefs.SetInt("Holy", 10);
            PlayerPrefs.SetInt("Curse", 10);
            PlayerPrefs.SetInt("HP", 100);
            PlayerPrefs.SetInt("MaxHP", 100);
            PlayerPrefs.SetInt("Level", 1);
            PlayerPrefs.SetInt("exp", 0);
            PlayerPrefs.SetInt("hasLava", 0);
            PlayerPrefs.SetInt("hasPrediction", 0);
            PlayerPrefs.SetInt("hasShield", 0);
            PlayerPrefs.SetInt("hasPoison", 0);
            PlayerPrefs.SetInt("Lava", 0);
            PlayerPrefs.SetInt("Prediction", 1);
            PlayerPrefs.SetInt("Poison", 0);
            PlayerPrefs.SetInt("Shield", 0);
            PlayerPrefs.SetInt("Point6BattleNumber", 0);
            PlayerPrefs.SetInt("Point7BattleNumber", 0);
            PlayerPrefs.SetInt("Point8BattleNumber", 0);
            // FindGameObjectWithTag returns null when no active object has the tag, so the scene
            // needs an active object tagged Opening that carries an OpeningManager.
            GameObject.FindGameObjectWithTag("Opening").GetComponent<OpeningManager>().StartDialogue(dialogue);
        } else if (PlayerPrefs.GetInt("PointIndex") == 1) {
            // PointIndex 1 to 5 shows map 1 with just the single point that was reached.
            Map1.SetActive(true);
            Point1.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 2) {
            Map1.SetActive(true);
            Point2.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 3) {
            Map1.SetActive(true);
            Point3.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 4) {
            Map1.SetActive(true);
            Point4.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 5) {
            Map1.SetActive(true);
            Point5.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 6) {
            // PointIndex 6 to 8, and 9 with Start 1, show Point9 always and each battle point
            // while its counter is under its limit. Example: Point6BattleNumber 3 fails the test
            // below 3, so Point6 stays hidden, while Point7BattleNumber 2 passes the test below 4.
            // A counter of -1, set when that point's closing dialogue ends, also passes, and the
            // point's trigger then deactivates its Point object in its own Start.
            Map1.SetActive(true);
            if (PlayerPrefs.GetInt("Point6BattleNumber") < 3) {
                Point6.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Point7BattleNumber") < 4) {
                Point7.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Point8BattleNumber") < 4) {
                Point8.SetActive(true);
            }
            Point9.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 7) {
            // Same layout and limits as PointIndex 6.
            Map1.SetActive(true);
            if (PlayerPrefs.GetInt("Point6BattleNumber") < 3) {
                Point6.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Point7BattleNumber") < 4) {
                Point7.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Point8BattleNumber") < 4) {
                Point8.SetActive(true);
            }
            Point9.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 8) {
            Map1.SetActive(true);
            if (PlayerPrefs.GetInt("Point6BattleNumber") < 3) {
                Point6.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Point7BattleNumber") < 4) {
                Point7.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Point8BattleNumber") < 4) {
                Point8.SetActive(true);
            }
            Point9.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 0 && PlayerPrefs.GetInt("Start") == 1) {
            // PointIndex 0 with Start 1 uses limits one lower: Point6 under 2, and Point7 and
            // Point8 under 3. Example: Point7BattleNumber 3 shows Point7 at PointIndex 7 but hides
            // it here.
            Map1.SetActive(true);
            if (PlayerPrefs.GetInt("Point6BattleNumber") < 2) {
                Point6.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Point7BattleNumber") < 3) {
                Point7.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Point8BattleNumber") < 3) {
                Point8.SetActive(true);
            }
            Point9.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 9 && PlayerPrefs.GetInt("Start") == 1) {
            // Start 1 keeps PointIndex 9 on map 1. Start 2, which Point9Manager saves when its
            // dialogue ends, selects the map 2 case below instead.
            Map1.SetActive(true);
            if (PlayerPrefs.GetInt("Point6BattleNumber") < 3) {
                Point6.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Point7BattleNumber") < 4) {
                Point7.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Point8BattleNumber") < 4) {
                Point8.SetActive(true);
            }
            Point9.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 9 && PlayerPrefs.GetInt("Start") == 2) {
            //Game Start
            Map2.SetActive(true);
            // Entering map 2 shows only the map and its opening object.
            Opening2.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 10) {
            Map2.SetActive(true);
            Point10.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 11) {
           Map2.SetActive(true);
            Point11.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 12) {
            Map2.SetActive(true);
            Point12.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 13) {
            Map2.SetActive(true);
            Point13.SetActive(true);

            // Point13BattleNumber must be above 6 before a follow-up point appears, and then
            // Point14Option picks which one. A value of 0, which is also what an unset key reads,
            // shows Point14, and any other value shows Point15. Example: count 7 with option 2
            // shows Point15, while count 6 shows neither.
            if (PlayerPrefs.GetInt("Point13BattleNumber") > 6 && PlayerPrefs.GetInt("Point14Option") == 0) {
                Point14.SetActive(true);
            } else if (PlayerPrefs.GetInt("Point13BattleNumber") > 6 && PlayerPrefs.GetInt("Point14Option") != 0)
            {
                Point15.SetActive(true);
            }
        } else if (PlayerPrefs.GetInt("PointIndex") == 14) {
            // PointIndex 14 and 15 keep Point13 visible beside the point reached.
            Map2.SetActive(true);
            Point13.SetActive(true);
            Point14.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 15 && PlayerPrefs.GetInt("Start") != 3) {
            Map2.SetActive(true);
            Point13.SetActive(true);
            Point15.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 15 && PlayerPrefs.GetInt("Start") == 3) {
            //Game Start
            Map3.SetActive(true);
            // PointIndex 15 with Start 3 enters map 3, and any other Start at 15 stays on map 2.
            Opening3.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 16) {
            Map3.SetActive(true);
            Point16.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 17) {
           Map3.SetActive(true);
            Point17.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 18) {
            Map3.SetActive(true);
            Point18.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 19) {
            Map3.SetActive(true);
            Point19.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 20) {
            Map3.SetActive(true);
            Point20.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 21) {
            Map3.SetActive(true);
            Point21.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 22) {
            Map3.SetActive(true);
            Point22.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 23) {
            Map3.SetActive(true);
            Point23.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 24) {
            Map3.SetActive(true);
            Point24.SetActive(true);
            // PointIndex 24 and 25 always show Point24. They show Point25 while
            // Point25BattleNumber is under 6 and Point26 once isPoint26 is 1. Once isPoint27 is 1
            // they show Point28, plus Point27 if Point27BattleNumber is under 5. Example:
            // isPoint27 1 with count 5 shows Point28 without Point27.
            if (PlayerPrefs.GetInt("Point25BattleNumber") < 6) {
                Point25.SetActive(true);
            }
            if (PlayerPrefs.GetInt("isPoint26") == 1) {
                Point26.SetActive(true);
            }
            if (PlayerPrefs.GetInt("isPoint27") == 1) {
                Point28.SetActive(true);
                if (PlayerPrefs.GetInt("Point27BattleNumber") < 5) {
                    Point27.SetActive(true);
                }
            }
        } else if (PlayerPrefs.GetInt("PointIndex") == 25) {
           Map3.SetActive(true);
            Point24.SetActive(true);
            if (PlayerPrefs.GetInt("Point25BattleNumber") < 6) {
                Point25.SetActive(true);
            }
            if (PlayerPrefs.GetInt("isPoint26") == 1) {
                Point26.SetActive(true);
            }
            if (PlayerPrefs.GetInt("isPoint27") == 1) {
                Point28.SetActive(true);
                if (PlayerPrefs.GetInt("Point27BattleNumber") < 5) {
                    Point27.SetActive(true);
                }
            }
        } else if (PlayerPrefs.GetInt("PointIndex") == 26) {
            Map3.SetActive(true);
            Point24.SetActive(true);
            if (PlayerPrefs.GetInt("Point25BattleNumber") < 6) {
                Point25.SetActive(true);
            }
            // At PointIndex 26, Point26 shows without checking isPoint26, and Point27 and Point28
            // are not shown.
            Point26.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 27) {
           Map3.SetActive(true);
            if (PlayerPrefs.GetInt("Point25BattleNumber") < 6) {
                Point25.SetActive(true);
            }
            // Here isPoint27 is not checked and the Point27 limit is under 6. So a count of 5
            // still shows Point27, which PointIndex 24 and 25 would hide.
            if (PlayerPrefs.GetInt("Point27BattleNumber") < 6) {
                Point27.SetActive(true);
            }
            Point24.SetActive(true);
            Point28.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 28 && PlayerPrefs.GetInt("Start") == 3) {
            // PointIndex 28 stays on map 3 with Start 3 and moves to the last map with Start 4.
            Map3.SetActive(true);
            Point28.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 28 && PlayerPrefs.GetInt("Start") == 4) {
            //Game Start
            LastMap.SetActive(true);
            LastOpening.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 29) {
            LastMap.SetActive(true);
            LastPoint.SetActive(true);
        } else if (PlayerPrefs.GetInt("PointIndex") == 30)
        {
            // LastMap is switched on and then off again when isBack is 1, so in that case only
            // LastOpening is left active.
            LastMap.SetActive(true);
            LastOpening.SetActive(true);
            if (PlayerPrefs.GetInt("isBack") == 1)
            {
                LastMap.SetActive(false);
            }
        }
    }
}
