/*
 * Drives an enemy guard that chases, shoots at and backs away from the player object. Each frame,
 * only while the player is within 100 units vertically, it turns toward the player and veers when
 * forward rays hit something. It then walks forward, stands to shoot or reverses depending on
 * distance. ampumisAloitus fires the shooting animation no faster than the fire interval, and
 * ampuminen casts the shot ray and lowers health through the hud fetched in Start.
 */
using UnityEngine;

public class veryHighQualityVartija : MonoBehaviour
{
    public GameObject ukkeli;

    public GameObject ase;
    public AudioSource ääni;


    public GameObject hudObject;

    [Range(2, 20)]
    public float ampumisTarkkuusProsenteissa = 20;

    [Range(2, 20)]
    public float etäisyydenVaikutuksenVähennys = 3;

    public float ampumisNopeus = 1f;
    /// <summary>
    /// Earliest Time.time for the next shooting trigger. With ampumisNopeus 1 and a shot at 10.2 s,
    /// the next can start at 11.2 s.
    /// </summary>
    private float seuraavaAmpuminen;

    public float aseenKantama = 1000f;
    public float aseDamage = 15f;
   
    
    public float kävelyTilanLevottomuus = 5f;

    

 
    //Kävely stuff
    private float nextTurn;
    private hud hudi;

    public float speed = 0.01f;
    /// <summary>
    /// Grows by speed each frame the slerp runs, so turning toward the player gets stiffer. It
    /// resets to 0 when the target rotation changed and damping had passed 1.
    /// </summary>
    private float damping;
    private Quaternion prevRotation;
    private Quaternion rotation;

    
    public float forceAmount = 1000000f;
    public float PysähtymisEtäisyys = 200f;
    public CharacterController control;
    public float lukittuKorkeus;

    public float PakittamisKerroin = 0.5f;
    public Animator anim;
    public float peruutusHerkkyys;

    public float väistämisHerkkyys = 100f;
    public float väistämisNopeus = 150f;
    public float VäistämisenTunnistusKorkeus = 70f;
    private float seuraavaVäistäminen;

    public bool checkForRähinä = true;
    public float pushPower = 2.0f;

    public float väistämisAika = 1f;

    Vector3 lookPos;
   
    // Start is called before the first frame update
    void Start()
    {
        hudi = hudObject.GetComponent<hud>();
    }

    // Update is called once per frame
    void Update()
    {

        //näkee vaan 100 metriä unityssä, toisaalta hidastuu jos liian suuret luvut
        if (ukkeli.transform.position.y > transform.position.y - 100 && ukkeli.transform.position.y < transform.position.y + 100)
        {
            ase.SetActive(true);
            

            //pelaajan tavoitteluscripti

            
            prevRotation = rotation;

            
            // Rays start raised by VäistämisenTunnistusKorkeus, and the side origins sit 15 units
            // either side along world x, not the guard's own x.
            Vector3 p = transform.position;
            p.y += VäistämisenTunnistusKorkeus;

            Vector3 vasen = p;
            Vector3 oikea = p;

            vasen.x -= 15;
            oikea.x += 15;


            

            lookPos = ukkeli.transform.position - transform.position;
            // Flattening the direction means the guard only yaws toward the player.
            lookPos.y = 0;
            rotation = Quaternion.LookRotation(lookPos);

            Debug.DrawRay(p, transform.forward * väistämisHerkkyys, Color.green);
            Debug.DrawRay(vasen, transform.forward * väistämisHerkkyys, Color.red);
            Debug.DrawRay(oikea, transform.forward * väistämisHerkkyys, Color.red);

            // && binds tighter than ||, so a hit on the left ray alone turns the guard. The right
            // ray turns it only if the ray toward the player also hits.
            if (Physics.Raycast(vasen, transform.forward, väistämisHerkkyys) || Physics.Raycast(oikea, transform.forward, väistämisHerkkyys) && Physics.Raycast(p, lookPos, väistämisHerkkyys)) {
                transform.Rotate(new Vector3(0, väistämisNopeus * Time.deltaTime, 0));
            }
            else if (!Physics.Raycast(p, lookPos, väistämisHerkkyys))
            {   if (prevRotation != rotation)
                {
                    if (damping > 1f)
                    {
                       damping = 0;
                    }
                   
                }

                // t is deltaTime × damping. At 60 fps with damping 0.5, t ≈ 0.008, so each frame
                // closes under 1% of the gap.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
                 damping += speed;
            }
            
            

            //VIHOLLINEN AMPUU TAI LIIKKUU SEURATESSAAN

            if (Vector3.Distance(transform.position, ukkeli.transform.position) > PysähtymisEtäisyys)
	        {
                //Liikutaan
                anim.SetBool("TakaperinKävely", false);
                anim.SetBool("Kävely", true);

                control.Move(transform.forward * forceAmount * Time.deltaTime);
                return;
                
            }
            // Shoots only inside a 20-unit band. With 200, that is distances between 180 and 200,
            // exclusive.
            if (Vector3.Distance(transform.position, ukkeli.transform.position) < PysähtymisEtäisyys && Vector3.Distance(transform.position, ukkeli.transform.position) > PysähtymisEtäisyys - 20)
            {
                //Ammu

                ampumisAloitus();

                anim.SetBool("TakaperinKävely", false);
                anim.SetBool("Kävely", false);
                return;

            }
            // Backs up at PakittamisKerroin of the forward speed. Distances between this threshold
            // and 180 leave the animator flags as they were.
            if(Vector3.Distance(transform.position, ukkeli.transform.position) < PysähtymisEtäisyys - peruutusHerkkyys)
            {
                //Kävele taaksepäin
                anim.SetBool("TakaperinKävely", true);
                control.Move(transform.forward * -forceAmount * PakittamisKerroin* Time.deltaTime);
            }







        }
        

    }





    void ampumisAloitus()
    {   
        if(Time.time >= seuraavaAmpuminen)
        {
          
            anim.SetTrigger("Ampuminen");

            

            
            seuraavaAmpuminen = Time.time + ampumisNopeus;
        }
       
    }



    void ampuminen()
    {
        ääni.Play();
        Vector3 p = transform.position;
        p.y += VäistämisenTunnistusKorkeus;

        Debug.DrawRay(p, transform.forward * aseenKantama, Color.blue);


        // Only the first hit within aseenKantama counts, so any collider in between blocks the
        // shot.
        if (Physics.Raycast(p, transform.forward, out RaycastHit info, aseenKantama))
        {
            if (info.transform.CompareTag("Player"))
            {
                hudi.updateHP(aseDamage);
            }


           
              


        }
    }


    
}
