/*
 * Plays inspectaus on the assigned Animation while F is held.
 */
using UnityEngine;

public class inspect : MonoBehaviour
{
    public Animation animaatioon;
    void Update()
    {
       if (Input.GetKey("f"))
        {
            animaatioon.Play("inspectaus");
        }   
    }
}
