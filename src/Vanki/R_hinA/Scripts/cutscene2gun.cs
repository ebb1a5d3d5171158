/*
 * ampuminenCutissa starts the legacy ampuminen clip. shoot plays the shot sound, shows the blood
 * object and plays the seller's Legacy Kuolema clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class cutscene2gun : MonoBehaviour
{
    public Animation animationi;
    public AudioSource sourceEngine;
    public AudioClip pumpam;
    public GameObject veri;
    public Animation myyjäAnim;

    public void ampuminenCutissa()
    {
        animationi.Play("ampuminen");
    }

    void shoot()
    {
        sourceEngine.PlayOneShot(pumpam);
        veri.SetActive(true);
        myyjäAnim.Play("Legacy Kuolema");
    }
    void Update()
    {

    }
}
