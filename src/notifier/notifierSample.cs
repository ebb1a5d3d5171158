/*
 * Each frame, enables the notifier while the pist object is inactive in the hierarchy and disables
 * it once that object becomes active.
 */
using UnityEngine;
using UnityEngine.AI;


public class notifierSample : MonoBehaviour
{
    public GameObject pist;
    public NotifierScript notif;

    



    

    void Update()
    {
        if (pist.activeInHierarchy == false)
        {
            notif.enabled = true;
            
        }
        else
        {
            notif.enabled = false;

        }



    }

}
