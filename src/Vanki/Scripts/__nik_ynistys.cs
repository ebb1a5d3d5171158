/*
 * Stops the speaker at Start; startSound plays it again.
 */
using UnityEngine;

public class Äänikäynistys : MonoBehaviour
{
    public AudioSource kajari;
    void Start()
    {
        kajari.Stop();
    }


        
        

    void startSound()
   {
       kajari.Play();
   }
}
