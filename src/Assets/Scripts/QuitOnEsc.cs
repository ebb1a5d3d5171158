/*
 * Escape toggles the pause state: escMenu is shown, and turni and movetron are disabled while
 * paused, and the reverse happens on unpause.
 */
using UnityEngine;

public class QuitOnEsc : MonoBehaviour
{
	public GameObject escMenu;
    private float nextCheck;
    public float interval = 0.5f;
    public bool update;
    public turn turni;
    public Movement movetron;
    public bool state;

    // Update is called once per frame
    void Update()
    {
        // GetKey repeats while the key is held, so nextCheck spaces the toggles at least interval
        // seconds apart.
        if (Input.GetKey("escape") && Time.time >= nextCheck)
        {
            nextCheck = Time.time + interval;
            state = !state;
            turni.enabled = !state;
            movetron.enabled = !state;
            escMenu.SetActive(state);
        }
        // Setting update to true reapplies the current state once on the next frame.
        if (update == true)
        {
            update = false;
            turni.enabled = !state;
            movetron.enabled = !state;
            escMenu.SetActive(state);
			
        }
    }
}
