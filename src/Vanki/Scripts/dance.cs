/*
 * While F is held, plays Twist Dance on this object's legacy Animation.
 */
using UnityEngine;

public class dance : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKey("f"))
        {
            GetComponent<Animation>().Play("Twist Dance");
        }
    }
}
