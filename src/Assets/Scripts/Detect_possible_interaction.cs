/*
 * Each frame casts a ray forward from this transform, up to tunnistuksenKantama. The hit object's
 * tag picks the HUD prompt and, on E, the action: toggling a door through Target, opening a key
 * door and using up avain, opening the exit once both guards are dead, starting Caara, picking up
 * an AseTarget, or healing through hudi. A miss or an unlisted tag clears the prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class Detect_possible_interaction : MonoBehaviour
{
    public float interval = 0.5f; //Ovien interaktio väli
    /// <summary>
    /// Holds the Time.time after which the next door action is allowed. All three door branches
    /// share it.
    /// </summary>
    public float nextFire; //interval lasku
    /// <summary>
    /// The total number of single-point heals left, spent one per accepted press.
    /// </summary>
    public float healingAmount = 100;
    public float healingSpeed = 0.5f;
    public hud hudi;
    public GameObject avain;
    /// <summary>
    /// Holds the Time.time from which the next heal is allowed. It is separate from the door
    /// cooldown.
    /// </summary>
    private float nextHeal;

    public float tunnistuksenKantama = 50;

    public Idie vartija1;
    public Idie vartija2;

    public GameObject hudText;

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.forward, out hit, tunnistuksenKantama))
        {
            Debug.Log(hit.transform.tag);
            if (hit.transform.tag == "interactable") //tunnisteena targetit, oviissa
            {
                hudText.GetComponent<Text>().text = "Avaa ovi painamalla E";
                // GetKey is true on every frame the key is held, so this gate limits toggles. With
                // an interval of 0.5 a held E toggles at most twice per second.
                if (Input.GetKey("e") && Time.time > nextFire)
                {
                    nextFire = Time.time + interval;
                    hit.transform.GetComponent<Target>().openDoor();
                }
                
            }
            else if (hit.transform.tag == "vartijaovi") //tunnisteena targetit, oviissa
            {
                if (avain.activeInHierarchy)
                {
                    hudText.GetComponent<Text>().text = "Avaa ovi avaimella painamalla E";
                    if (Input.GetKey("e") && Time.time > nextFire)
                    {
                        nextFire = Time.time + interval;
                        hit.transform.GetComponent<Target>().openDoor();
                        // Using the key up makes later vartijaovi hits show the need-key message.
                        avain.SetActive(false);
                    }
                }
                else
                {
                    hudText.GetComponent<Text>().text = "Tarvitset avaimen oven avaamiseen";
                }
                
            }
            else if (hit.transform.tag == "Exit")
            {
                hudText.GetComponent<Text>().text = "Avaa ovi painamalla E";
                // Both vartija1 and vartija2 must be at zero health or below before the exit
                // responds.
                if (Input.GetKey("e") && Time.time > nextFire && vartija1.health <= 0 && vartija2.health <= 0)
                {
                    nextFire = Time.time + interval;
                    hit.transform.GetComponent<Target>().openDoor();
                    // Deactivates avain whether or not the player was carrying it.
                    avain.SetActive(false);
                }
            }
            else if(hit.transform.tag == "tanssiCaara")
            {
                hudText.GetComponent<Text>().text = "? painamalla E";
                // No cooldown applies here, so play runs again on every frame E is held.
                if (Input.GetKey("e"))
                {
                    hit.transform.GetComponent<Caara>().play();
                }
            }
            else if (hit.transform.tag == "Ase")
            {
                hudText.GetComponent<Text>().text = "Ota " + hit.transform.name + " painamalla E";
                // No cooldown applies here, so pick can run on several frames in a row while E is
                // held.
                if (Input.GetKey("e"))
                {
                    hit.transform.GetComponent<AseTarget>().pick();
                }
            }
            else if (hit.transform.tag == "Healtti")
            {
                hudText.GetComponent<Text>().text = "Paranna painamalla E";
                // GetKeyDown is true only on the frame of the press, so each press heals at most
                // once, and it also waits for nextHeal.
                if (Input.GetKeyDown("e") && Time.time >= nextHeal)
                {
                    if(healingAmount > 0)
                    {
                        // Each heal passes -1 to hudi.updateHP. A pool of 100 allows 100 heals in
                        // total, each at least healingSpeed seconds apart.
                        healingAmount -= 1;
                        hudi.updateHP(-1);
                        nextHeal = Time.time + healingSpeed;
                    }
                }
            }
            else
            {
                hudText.GetComponent<Text>().text = "";
            }
        }
        else
        {
            hudText.GetComponent<Text>().text = "";
        }
    }
}
