/*
 * Starts a dance: plays the tanssacaara animation, starts the meloon audio and enables the RGB
 * colour cycling on twelve assigned objects.
 */
using UnityEngine;

public class Caara : MonoBehaviour
{
    public AudioSource meloon;
    public Animation animaatioon;
    public GameObject script1;
    public GameObject script2;
    public GameObject script3;
    public GameObject script4;
    public GameObject script5;
    public GameObject script6;
    public GameObject script7;
    public GameObject script8;
    public GameObject script9;
    public GameObject script10;
    public GameObject script11;
    public GameObject script12;

    /// <summary>
    /// The interaction raycast calls this on every frame that E is held while aiming here, so these
    /// steps repeat for as long as the key stays down.
    /// </summary>
    public void play()
    {
        animaatioon.Play("tanssacaara");
        // AudioSource.Play restarts the clip from the beginning on each call.
        meloon.Play();
        // An object without an RGB component makes GetComponent return null and throws, leaving
        // the remaining objects unchanged.
        script1.GetComponent<RGB>().enabled = true;
        script2.GetComponent<RGB>().enabled = true;
        script3.GetComponent<RGB>().enabled = true;
        script4.GetComponent<RGB>().enabled = true;
        script5.GetComponent<RGB>().enabled = true;
        script6.GetComponent<RGB>().enabled = true;
        script7.GetComponent<RGB>().enabled = true;
        script8.GetComponent<RGB>().enabled = true;
        script9.GetComponent<RGB>().enabled = true;
        script10.GetComponent<RGB>().enabled = true;
        script11.GetComponent<RGB>().enabled = true;
        script12.GetComponent<RGB>().enabled = true;
    }
}
