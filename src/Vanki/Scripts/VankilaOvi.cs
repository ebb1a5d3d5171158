/*
 * As an exit door, it loads Freedom once both guards' health is at or below zero. Otherwise, while
 * the key is active in the hierarchy, it enables the notifier and tags itself vartijaovi, and it
 * goes back to Untagged when the key is not.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VankilaOvi : MonoBehaviour
{
    public NotifierScript notif;
    public GameObject avain;
    public Target targ;
    private bool wasActive = false;
    public bool exit = false;
    public Idie vartija1, vartija2;
    void Update()
    {
        if (exit)
        {
            if (vartija1.health <= 0 && vartija2.health <= 0)
                SceneManager.LoadScene("Freedom");

        }
        else if (avain.activeInHierarchy)
        {        
            notif.enabled = true;
            transform.tag = "vartijaovi";
        }
        else
        {
            notif.enabled = false;
            transform.tag = "Untagged";
        }
    }
}
