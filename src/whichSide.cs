/*
 * Flips Inside each time the Player enters the trigger while pressing forward on the Vertical
 * axis, at most once per detectSpeed seconds.
 */
using UnityEngine;

public class whichSide : MonoBehaviour
{
    public float detectSpeed = 2f;
    private float nextDetect;
    public bool Inside;
    

    void OnTriggerEnter(Collider other)
    {
        if (Input.GetAxis("Vertical") > 0 && Time.time >= nextDetect && other.transform.CompareTag("Player"))
        {
            nextDetect = Time.time + detectSpeed;
            Inside = !Inside;



            
        }
        

    }



    

}
