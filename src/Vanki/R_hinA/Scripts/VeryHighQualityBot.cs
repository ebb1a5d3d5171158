/*
 * Enemy bot whose mode follows the static rähinäAloitus.tila flag. Before the fight it walks
 * forward with the phone out, turning periodically or when blocked. In the fight it shows the
 * weapon and steers around obstacles with three forward rays, or else turns toward ukkeli. It
 * keeps a distance band: walking in, triggering the shooting animation, or backing off. ampuminen
 * resolves a shot with a forward raycast that damages the hud.
 */
using UnityEngine;
using UnityEngine.UI;

public class VeryHighQualityBot : MonoBehaviour
{
    

    [Range(2, 20)]
    public float ampumisTarkkuusProsenteissa = 20f;             // Miten prosenttitodennäköisesti ammutaan tarkasti
    [Range(2, 20)]
    public float etäisyydenVaikutuksenVähennys = 3f; // Montako kertaa kaukaisuus vähentää ampumisprosentteja
    public float ampumisNopeus = 1; // Sekunteina
    public float aseenKantama = 1000;
    public float aseDamage = 15f;
    public float kävelyTilanLevottomuus = 5f;
    public float speed = 0.01f;
    public float forceAmount = 1000000f;
    public float PysähtymisEtäisyys = 200;
    public float PakittamisKerroin = 0.5f;
    public float väistämisHerkkyys = 100f;
    public float väistämisNopeus = 150f;
    public float pakittamisHerkkyys = 20f;
    public float VäistämisenTunnistusKorkeus = 70f;

    public float pushPower = 2.0F;
	public float väistämisAika = 1f;

    public GameObject ukkeli;
    public GameObject ase;
    public GameObject puhelin;
    public AudioSource ääni;
    public GameObject hudObject;


    private float seuraavaAmpuminen = 0f;
    private float nextTurn = 0f;


    hud hudi;
    private float damping;
 
    private Quaternion prevRotation;
    private Quaternion rotation;

    public CharacterController control;
	public float lukittuKorkeus;
    public Animator anim;

    private float seuraavaVäistäminen;
     private Vector3 lookPos;

    private void Start()
    {
        // The hud is looked up once here, so hudObject must carry a hud component before Start
        // runs.
        hudi = hudObject.GetComponent<hud>();
    }

    private void Update()
    {
        if (rähinäAloitus.tila == true)
        {
            anim.SetBool("Näpyttely", false);
            puhelin.SetActive(false);
            ase.SetActive(true);

            prevRotation = rotation;
           
            
           
            // Probe rays start VäistämisenTunnistusKorkeus above the bot, with two more offset ±15
            // units along world X, not along the bot's own right.
            Vector3 position = transform.position;
            position.y += VäistämisenTunnistusKorkeus;
            Vector3 vasen = position;

            vasen.x -= 15f;
            Vector3 oikea = position;
            oikea.x += 15f;

            
            lookPos = ukkeli.transform.position - transform.position;
            lookPos.y = 0;
            rotation = Quaternion.LookRotation(lookPos);
            
            
            Debug.DrawRay(position, transform.forward * 10000, Color.green);
            Debug.DrawRay(vasen, transform.forward * 10000, Color.red);
            Debug.DrawRay(oikea, transform.forward * 10000, Color.red);

            // && binds tighter than ||, so the bot turns away when the left ray hits within
            // väistämisHerkkyys, or when both the right ray and the ray toward ukkeli hit.
            if (Physics.Raycast(vasen, transform.forward,
            väistämisHerkkyys) || Physics.Raycast(oikea, transform.forward,
            väistämisHerkkyys) && Physics.Raycast(position,lookPos,väistämisHerkkyys))
            {
                transform.Rotate(new Vector3(0f, väistämisNopeus * Time.deltaTime, 0f));
            }
           
             
            // Jos edessä ei ole estettä, lookkaa kohti ukkelia
            else if (!Physics.Raycast(position, lookPos, väistämisHerkkyys))
            {
                // damping grows by speed each frame the bot turns freely; when the target
                // direction changes after damping has passed 1, it restarts from 0 so the next
                // slerp starts slowly. With speed 0.01 that takes about 100 such frames.
                if (prevRotation != rotation)
                {
                    if (damping > 1)
                    {
                        damping = 0;
                    }

                }

                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
                damping += speed;
 
            }
            
           

            // Kävelee kohti ukkelia
            if (Vector3.Distance(transform.position, ukkeli.transform.position) > PysähtymisEtäisyys)
            {
                // Distance bands: beyond PysähtymisEtäisyys the bot walks in; between that minus
                // 20 and that, it stops and shoots; below that minus pakittamisHerkkyys, it backs
                // off. With 200 and 20, a distance of exactly 200 or exactly 180 matches no band,
                // so the animator bools stay as they were.
                anim.SetBool("TakaperinKävely", false);
                anim.SetBool("Kävely", true);
                control.Move(transform.forward * forceAmount * Time.deltaTime);
            }
            // Pysähtyy jos ollaan tietyn etäisyyden päässä ukkelista, alkaa ampumaan
            else if (Vector3.Distance(transform.position, ukkeli.transform.position) <  PysähtymisEtäisyys
            && Vector3.Distance(transform.position, ukkeli.transform.position) > PysähtymisEtäisyys - 20f)
            {
                ampumisAloitus();
                anim.SetBool("TakaperinKävely", false);
                anim.SetBool("Kävely", false);
            }
            // Liikkuu takaperin jos ollaan liian lähellä ukkelia
            else if (Vector3.Distance(transform.position, ukkeli.transform.position) < PysähtymisEtäisyys - pakittamisHerkkyys)
            {
                
                anim.SetBool("TakaperinKävely", true);

                control.Move(transform.forward * -forceAmount * PakittamisKerroin * Time.deltaTime); 
            }
            
			
        }
        
        // Vöyhöttelee repun reunoilta
        else 
        {
            kävelyTila();
        }
    }

    private void kävelyTila()

    {
        control.Move(transform.forward * forceAmount/2 * Time.deltaTime);
        anim.SetBool("Näpyttely", true);
        ase.SetActive(false);

        // Each turn is one frame's worth of väistämisNopeus, so a blocked bot keeps nudging every
        // frame the ray hits, while a free one turns only once per kävelyTilanLevottomuus seconds.
        if (Time.time >= nextTurn || Physics.Raycast(transform.position,transform.forward,väistämisHerkkyys))
            {
                nextTurn = Time.time + kävelyTilanLevottomuus;
                transform.Rotate(new Vector3(0f, väistämisNopeus * Time.deltaTime, 0f));
            }
    }
    private void ampumisAloitus()
    {
        // seuraavaAmpuminen limits the trigger to one per ampumisNopeus seconds.
        if(Time.time >= seuraavaAmpuminen)
            {
                anim.SetTrigger("Ampuminen");
                seuraavaAmpuminen = Time.time + ampumisNopeus;
            }
    }

    private void ampuminen()
    {
        ääni.Play();

        float tarkkuusArvonta = Mathf.Round(Random.Range(0f, ampumisTarkkuusProsenteissa
         + Vector3.Distance(transform.position, ukkeli.transform.position) / etäisyydenVaikutuksenVähennys));
        // Damage lands only when the first thing straight ahead within aseenKantama is tagged
        // Player.
        if (Physics.Raycast(transform.position, transform.forward, out RaycastHit info, aseenKantama) && info.transform.CompareTag("Player"))
        {
            hudi.updateHP(aseDamage);

        }
       

    }
    
    
}
