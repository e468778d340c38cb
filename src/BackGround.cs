/*
 * Picks a background animation by writing 0 to 4 into the Animator integer "bg", either at once
 * or, through the doubled-digit methods, after a 0.1 second Invoke delay; holding G sets 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackGround : MonoBehaviour
{
    private Animator BGAnim;

    // Start is called before the first frame update
    void Start()
    {
        BGAnim = GetComponent<Animator>();
    }
    private void Update()
    {
        // GetKey is true on every frame the key is held, so Map1 is re-applied each frame rather
        // than once.
        if (Input.GetKey(KeyCode.G))
        {
            Map1();
        }
    }

    public void Reset()
    {
    }

    public void Map1()
    {
        BGAnim.SetInteger("bg", 1);
    }

    public void Map2()
    {
        Invoke("Reset", 3f);
        BGAnim.SetInteger("bg", 2);
    }

    public void Map3()
    {
        BGAnim.SetInteger("bg", 3);
    }

    public void Map4()
    {
        BGAnim.SetInteger("bg", 4);
    }
    public void Map0()
    {
        BGAnim.SetInteger("bg", 0);
    }
    public void Map11()
    {
        // Invoke finds its target by the method-name string, so renaming Map0 to Map4 silently
        // stops these delayed calls.
        Invoke("Map1",0.1f);
    }

    public void Map22()
    {
        Invoke("Map2", 0.1f);
    }

    public void Map33()
    {
        Invoke("Map3", 0.1f);
    }

    public void Map44()
    {
        Invoke("Map4", 0.1f);
    }
    public void Map00()
    {
        Invoke("Map0", 0.1f);
    }
}
