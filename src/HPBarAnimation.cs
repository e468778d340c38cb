/*
 * Plays HP bar effects by setting the Animator integer "whatHappen" to 3 for damage, 2 for healing
 * or 4 for poison, and returns it to 0 three seconds later through Reset.
 */
using UnityEngine;

public class HPBarAnimation : MonoBehaviour
{
    Animator hpAnim;
    // Start is called before the first frame update
    void Start()
    {
        hpAnim = GetComponent<Animator>();
    }

    public void Reset() {
        hpAnim.SetInteger("whatHappen", 0);
    }

    public void TakeDamage() {
        hpAnim.SetInteger("whatHappen", 3);
        Invoke("Reset", 3);
    }

    public void Heal() {
        hpAnim.SetInteger("whatHappen", 2);
        Invoke("Reset", 3);
    }

    public void Poisoned() {
        hpAnim.SetInteger("whatHappen", 4);
        Invoke("Reset", 3);
    }
}
