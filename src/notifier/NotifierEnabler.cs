/*
 * Turns the notifier on whenever the shared health is below this hud's maxHp, and turns it off
 * once health is full again.
 */
using UnityEngine;
using UnityEngine.AI;

public class notifierEnabler : MonoBehaviour
{
    public NotifierScript notif;

    public hud hudi;

    void Update()
    {
        if (hud.curHp < hudi.maxHp)
        {
            notif.enabled = true;
        }
        else
        {
            notif.enabled = false;

        }
    }
}
