/*
 * Any left click sets the static tila to true, switching bots into fight mode; nothing here sets
 * it back.
 */
using UnityEngine;

public class rähinäAloitus : MonoBehaviour
{
    public static bool tila = false;

    void Update()

        
        {
            if (Input.GetMouseButtonDown(0))
        {
            tila = true;

        }
    }
}
