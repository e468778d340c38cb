/*
 * Plays card animations by setting the Animator integer "whichCardChosen" to a code and, through
 * Invoke, setting it back to 0 three seconds later. Each named method stands for one code, and all
 * but the first four go through Set. Update also triggers the Lava animation while W is held.
 */
using UnityEngine;
using UnityEngine.UI;


// 0 -> idle
// 1 -> whiteOwl
// 2 -> Holy
// 3 -> Curse
// 4 -> Alc
// 5 -> Lava
// 11 -> transform
// 12 -> LuckyDraw
// 13 -> DoublePunch
// 14 -> Absorb
// 15 -> Ref
// 16 -> Brave
// 17 -> SoulAt

public class CardAnimation : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so the other methods must not run before it.
    /// </summary>
    Animator cardAnim;

    void Start()
    {
        cardAnim = GetComponent<Animator>();
    }

    void Update() {
        // GetKey is true on every frame the key is down, so each held frame calls Lava and queues
        // another Reset.
        if (Input.GetKey(KeyCode.W)) {
            Lava();
        }
    }

    /// <summary>
    /// Invoked by its name as a string, so renaming it breaks every scheduled reset.
    /// </summary>
    public void Reset() {
        cardAnim.SetInteger("whichCardChosen", 0);
    }

    /// <summary>
    /// Invoke does not cancel an earlier pending Reset. Example: Set(5) at 0 s and Set(9) at 2 s
    /// leave a Reset at 3 s that returns the code to 0 one second into the second animation.
    /// </summary>
    public void Set(int number) {
        cardAnim.SetInteger("whichCardChosen", number);
        Invoke("Reset", 3);
    }

    public void whiteOwl() {
        cardAnim.SetInteger("whichCardChosen", 1);
        Invoke("Reset", 3);
    }

    public void Holy() {
        cardAnim.SetInteger("whichCardChosen", 2);
        Invoke("Reset", 3);
    }

    public void Curse() {
        cardAnim.SetInteger("whichCardChosen", 3);
        Invoke("Reset", 3);
    }

    public void Alc() {
        cardAnim.SetInteger("whichCardChosen", 4);
        Invoke("Reset", 3);
    }

    public void Lava() {
        Set(5);
    }

    public void PreHoly() {
        Set(6);
    }

    public void PreCurse() {
        Set(7);
    }

    public void PreAlc() {
        Set(8);
    }

    public void Shield() {
        Set(9);
    }

    public void Poison() {
        Set(10);
    }

    public void Transform() {
        Set(11);
    }

    public void LuckyDraw() {
        Set(12);
    }

    public void DoublePunch() {
        Set(13);
    }

    public void Absorb() {
        Set(14);
    }

    public void Reflect() {
        Set(15);
    }

    public void Brave() {
        Set(16);
    }

    public void SoulAtt() {
        Set(17);
    }

    public void BackTrack() {
        Set(18);
    }
    
    public void ReReset() {
        Set(19);
    }

    public void Wizard() {
        Set(20);
    }

    public void ResetNth() {
        Set(21);
    }
    public void Reset20() {
        Set(22);
    }
    public void Reset10() {
        Set(23);
    }
    public void FollowUp() {
        Set(24);
    }
    public void MinusCard() {
        Set(25);
    }
    public void Minus20HP() {
        Set(26);
    }
     /// <summary>
     /// Codes jump from 26 to 30 here and from 40 to 50 further down; no method uses the values
     /// between.
     /// </summary>
     public void Pre() {
        Set(30);
    }
     public void RuleBreaker() {
        Set(31);
    }
     public void TurnClock() {
        Set(32);
    }
     public void SpeedUp() {
        Set(33);
    }
     public void TimeFreeze() {
        Set(34);
    }
     public void LastSpell() {
        Set(35);
    }
     public void TheEnd() {
        Set(36);
    }
     public void LField() {
        Set(37);
    }
     public void DField() {
        Set(38);
    }

    public void Gale() {
        Set(39);
    }

     public void Silence() {
        Set(40);
    }
    public void Alice() {
        Set(50);
    }
    public void Cat() {
        Set(51);
    }
    public void Time() {
        Set(52);
    }
}
