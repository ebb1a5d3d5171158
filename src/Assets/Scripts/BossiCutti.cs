/*
 * Plays one-shot clips on the player's or the boss's audio source, or sets the AseenNappaus
 * trigger on the boss animator.
 */
using UnityEngine;

public class BossiCutti : MonoBehaviour
{
    public AudioSource pelaajanÄänet;
    public AudioSource bossinÄänet;
    public AudioClip NettiÄäni;
    public AudioClip bossiPuhe;
    public Animator bossinAnim;

    void Netti()
    {
        pelaajanÄänet.PlayOneShot(NettiÄäni);
    }

    void BossillaOnAsiaa()
    {
        bossinÄänet.PlayOneShot(bossiPuhe);
    }

    void BossiSuuttuu()
    {
        bossinAnim.SetTrigger("AseenNappaus");
    }
}
