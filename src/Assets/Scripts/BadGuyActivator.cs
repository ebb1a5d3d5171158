/*
 * Each frame, checks whether any object in aseet is active, and the first time one is, activates
 * every object in badGuys.
 */
using UnityEngine;

public class BadGuyActivator : MonoBehaviour
{
    public GameObject[] badGuys;
    public GameObject[] aseet;
    public bool alreadyDone;

    void Update()
    {
        for (int i = 0; i < aseet.Length; i++)
        {
            if (aseet[i].activeInHierarchy && !alreadyDone)
            {
                // Set before activating, so later matches in this loop and all later frames skip
                // activation.
                alreadyDone = true;
                for (int j = 0; j < badGuys.Length; j++)
                {
                    badGuys[j].SetActive(true);
                }
            }
        }
    }
}
