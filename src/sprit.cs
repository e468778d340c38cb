/*
 * A component whose Start and Update do nothing.
 */
using UnityEngine;

public class sprit : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
