/*
 * Watches the boss's health, and the first time it reaches zero or below, waits five seconds
 * before starting the cutscene. It then shows both police objects, disables the player's movement,
 * shooting and turning scripts, moves this object to animPos and fires the CutScene trigger.
 * alreadyPlayed keeps the coroutine from starting again on later frames. whiteOut plays a beep,
 * fades a white image in over two seconds and loads the vankila scene two seconds after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class showPoliisit : MonoBehaviour
{
    public Idie bossi;

    public Animator anim;


    public GameObject poliisi;
    public GameObject poliisi2;
    public bool alreadyPlayed;

    public Movement move;
    public sejokakutihuti seKo;
    public turn turni;

    public AudioSource sourceEngine;
    public AudioClip beep;

    public GameObject white;
    public Image whiteImg;

    public Vector3 animPos;

    public string nextLevelName;


    // Start is called before the first frame update
    void Start()
    {
        // Drop alpha to zero instantly, so the later two-second fade starts from transparent.
        whiteImg.CrossFadeAlpha(0, 0, false);
        white.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (bossi.health <= 0 && !alreadyPlayed)
        {
            StartCoroutine("animStuff");
            alreadyPlayed = true;
        }
          
        
    }


    IEnumerator load()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("vankila");
    }

    void whiteOut()
    {
        sourceEngine.PlayOneShot(beep);
        white.SetActive(true);
        whiteImg.CrossFadeAlpha(1, 2, false);
        StartCoroutine("load");
    }



    IEnumerator animStuff()
    {
        yield return new WaitForSeconds(5f);
        poliisi.SetActive(true);
        poliisi2.SetActive(true);
        
        move.enabled = false;
        seKo.enabled = false;
        turni.enabled = false;
        transform.position = animPos;
        anim.enabled = true;
        anim.SetTrigger("CutScene");

    }


   
        

}
