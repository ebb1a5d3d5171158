/*
 * Semi-automatic weapon on a legacy Animation: each click, once fireRate has passed and ammo
 * remains, spends a round, plays the ampuminen clip and plays the audio. Hit resolution is in
 * shoot: a camera ray of length Bullet_Forward_Force / 10 spawns impact flares, pushes
 * rigidbodies, breaks Ikkuna glass and damages Pahapoika through Idie. An empty magazine or R
 * plays the reload clip, and reload refills the ammo.
 */
using UnityEngine;
using UnityEngine.UI;

public class sejokakutihuti : MonoBehaviour
{
    public AudioSource audioData;
    private Animation anim;
    public Camera fpsCam;
    public GameObject hudText;
    public float Damage;
    public GameObject flare;

    public float ammoAmount;
    private float ammoJaljella;

    public float fireRate = 0.5f;
    private float nextFire = 0f;

    public float Bullet_Forward_Force;

    void Start()
    {
        ammoJaljella = ammoAmount;
        anim = GetComponent<Animation>();
    }

    void Update()
    {

        hudText.SetActive(true);
        hudText.GetComponent<Text>().text = ammoJaljella.ToString();

        // GetMouseButtonDown is true only on the press frame, so holding gives one shot; with
        // fireRate 0.5, a second click within half a second is ignored.
        if (Input.GetMouseButtonDown(0) && Time.time > nextFire && ammoJaljella > 0)
        {
            ammoJaljella--;
            nextFire = Time.time + fireRate;
            anim.Play("ampuminen");

            audioData.Play();
        }

        


        // A reload is requested each frame while ammo is 0 (with ammoAmount nonzero) or R is held;
        // there is no reloading flag, so only the ammo count gates firing.
        if (ammoJaljella == 0 && ammoJaljella != ammoAmount || Input.GetKey("r"))
        {
            reloadAnim();
        }
    }

    void reloadAnim()
    {
        anim.Play("reload");
    }

    void reload()
    {
        ammoJaljella = ammoAmount;
    }

    private void shoot()
    {

        RaycastHit hit;
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, (Bullet_Forward_Force) / 10))
        {
            Debug.Log(hit.transform.tag);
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
