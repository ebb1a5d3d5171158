/*
 * Automatic weapon: while the left button is held, ammo remains and no reload is pending, it fires
 * once per fireRate seconds. Each shot spends a round, animates, plays audio and casts a camera
 * ray. The ammo count is written to hudText each frame. An empty magazine or R starts a reload,
 * and firing stays blocked until reload refills the ammo and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class mp69script : MonoBehaviour

{
    public AudioSource audioData;
    private Animator anim;
    public Camera fpsCam;
    public float Damage;
    public GameObject hudText;
    public float ammoAmount;
    private float ammoJaljella;
    public AudioClip audio;
    public float fireRate = 0.03f;
    private float nextFire = 0f;

    private bool reloading;

    public float Bullet_Forward_Force;


    public GameObject bulletHole;
    public GameObject flare;
    // Start is called before the first frame update
    void Start()
    {
        ammoJaljella = ammoAmount;

        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        

        hudText.SetActive(true);

        hudText.GetComponent<Text>().text = ammoJaljella.ToString();

        if (Input.GetMouseButton(0) && ammoJaljella > 0 && reloading == false)
           

            {

                // Time.time > nextFire allows at most one shot per frame, so any fireRate shorter
                // than a frame fires once per frame.
                if (Time.time > nextFire)
                {
                    ammoJaljella--;
                    nextFire = Time.time + fireRate;


                    anim.SetBool("Ammu", true);

                    audioData.PlayOneShot(audio, 1F);
                    shoot();
                }
                
            }
        
        else
        {
            anim.SetBool("Ammu", false);
        }

        // && binds first: a reload starts when ammo is 0 and ammoAmount is not 0, or whenever R is
        // held, even with a full magazine.
        if(ammoJaljella == 0 && ammoJaljella != ammoAmount || Input.GetKey("r"))
        {
            reloadAnim();
        }
    }

    void reloadAnim()
    {
        reloading = true;
        anim.SetBool("Reload", true);
    }

    void reload()
    {
        reloading = false;
        anim.SetBool("Reload", false);
        ammoJaljella = ammoAmount;
    }
    private void shoot()
    {
        RaycastHit hit;
        // The ray reaches Bullet_Forward_Force / 10, so a force of 1000 gives 100 units; the same
        // value pushes rigidbodies in dealForce.
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit,(Bullet_Forward_Force) / 10))
        {
            Debug.Log(hit.transform.tag);
            // Pahapoika targets get no impact effect and take damage through Idie.GunHit; Ikkuna
            // hits break the glass instead.
            if (hit.transform.tag != "Pahapoika")
            {


                shootParticle(hit);
            }

            dealForce(hit);



            if (hit.transform.tag == "Ikkuna")
            {
                hit.transform.GetComponent<GlassBreak>().BreakGlass();
            }
            else if (hit.transform.tag == "Pahapoika")
            {
                hit.transform.GetComponent<Idie>().GunHit(hit, Damage);
            }
        }

        
    }
    void shootParticle(RaycastHit hit)
    {
        GameObject impactGO = Instantiate(flare, hit.point, Quaternion.LookRotation(hit.normal));
        Destroy(impactGO, 2f);
    }

    void dealForce(RaycastHit hit)
    {
        if (hit.rigidbody != null)
        {
            hit.rigidbody.AddForce(-hit.normal * Bullet_Forward_Force);
        }
    }

}
