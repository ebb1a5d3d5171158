/*
 * Each frame, once veitsi is active in the hierarchy, enables vartijaScript and notif.
 */
using UnityEngine;

public class ActivateVartija : MonoBehaviour
{
    public GameObject veitsi;
    public veryHighQualityVartija vartijaScript;
    public NotifierScript notif;

    void Update()
    {
        if (veitsi.activeInHierarchy)
        {
            vartijaScript.enabled = true;
            notif.enabled = true;
        }
    }
}
