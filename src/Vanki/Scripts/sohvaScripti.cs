/*
 * Each LateUpdate puts this object at sohva's position plus offset, after that frame's Update
 * movement.
 */
using UnityEngine;

public class sohvaScripti : MonoBehaviour
{
    public GameObject sohva;
    public Vector3 offset;

    void LateUpdate()
    {
        transform.position = sohva.transform.position + offset;
    }
}
