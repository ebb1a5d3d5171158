/*
 * Kuulutus plays the clip on the assigned audio source.
 */
using UnityEngine;

public class vankilaCutti : MonoBehaviour
{   public AudioSource sourceEngine;

    void Kuulutus()
    {
        sourceEngine.Play();
    }

}
