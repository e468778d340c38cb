/*
 * Plays damage or heal animations by setting the Animator integer "whatHappen" to 1 or 2, then
 * puts it back to 0 after three seconds by invoking Reset.
 */
using UnityEngine;

public class HpAnimation : MonoBehaviour
{
    private Animator hpAnim;

    // Start is called before the first frame update
    void Start()
    {
        hpAnim = GetComponent<Animator>();
    }

    public void Reset()
    {
        hpAnim.SetInteger("whatHappen", 0);
    }

    public void TakeDamage()
    {
        hpAnim.SetInteger("whatHappen", 1);
        Invoke("Reset", 3f);
    }

    public void Heal()
    {
        hpAnim.SetInteger("whatHappen", 2);
        Invoke("Reset", 3f);

    }
}
