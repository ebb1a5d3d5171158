/*
 * Switches off notif once diedie's health reaches zero or below, checking every frame.
 */
using UnityEngine;

public class DisableNotifierOnDeath : MonoBehaviour
{
    public Idie diedie;
	public NotifierScript notif;
    void Update()
    {
        if (diedie.health <= 0)
        {
            notif.enabled = false;
        }
    }
}
