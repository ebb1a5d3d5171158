/*
 * Cutscene steps: puhekupla plays the Netti clip and fires the seller's Osotus trigger osotusViive
 * seconds later through Invoke. ammu starts the gun's cutscene animation, and eii plays the ei
 * clip.
 */
using UnityEngine;

public class cutscene2 : MonoBehaviour
{
    public Animator myyjäAnim;
    public AudioClip Netti;
    public AudioClip ei;
    public AudioSource Äänilähde;
    public float osotusViive;
    public cutscene2gun gunscript;
    void puhekupla()
    {
        Äänilähde.PlayOneShot(Netti, 1F);
        Invoke("OsotusViivästys", osotusViive);
    }
    void OsotusViivästys()
        
        {
            myyjäAnim.SetTrigger("Osotus");
        }
    void ammu()
    {
        gunscript.ampuminenCutissa();
    }
    void eii()
    {
        Äänilähde.PlayOneShot(ei, 1F);
    }
    void Update()
    {
        
    }
}
