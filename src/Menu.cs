/*
 * Sets the isMenu key in PlayerPrefs to 1 when the menu object starts.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    private void Start()
    {
        PlayerPrefs.SetInt("isMenu", 1);
    }
}
