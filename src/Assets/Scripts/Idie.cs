using UnityEngine;

/// <summary>
/// Holds health. GunHit applies damage and runs the death sequence once health reaches zero.
/// </summary>
public class Idie : MonoBehaviour
{
    public GameObject veri; //verijuttu
    public GameObject FataaliVeri; //isompi verijuttu
    public Animator anim; //prefabiin liitety animator
    public float netti = 20; //määrä rahaa kuolemasta
    public BoxCollider col; //kuolevan objektin neliö triggeri
    private CharacterController ctrl; //jos ihminen
    public GameObject opjekti;
    public float KadotusAika = 0;
    public float health = 100; //elämäpisteet
    private bool isEnabled; //onko kuollut vai ei

    public bool useDisableScript; //mitä koodia sammutetaan kuoleman jälkeen
    public bool katuTyyppi = true; //saako bottipoika pistettä pudotuksena
    public bool bossi; //saako bossi pistettä pudotuksena (vai vartija)
    public bool vanki;
    public bool vartija;
    public bool dieOnTheGround; 
    public Viisari viisariHud;

    void Awake()
    {
        // Hits arriving before Start are ignored, because isEnabled only turns true there.
        isEnabled = false;
    }

    void Start()
    {
        ctrl = GetComponent<CharacterController>();
        isEnabled = true;
    }

    public void GunHit(RaycastHit hit, float damage) //scheduloitu veitsiscriptiin
    {
        
        if (isEnabled) //tjekkaa että vielä eletään
        {
            GameObject verijuhla = Instantiate(veri, hit.point, Quaternion.LookRotation(hit.normal)); //spawnataan modernin taiteen museo

            health -= damage; //näin tapetaan isoin hiiri

            Destroy(verijuhla, 2); //ei vuoda muistia saatana

            // Approximately catches float sums that end near zero, e.g. 100 minus five hits of 20.
            if (health < 0 || Mathf.Approximately(health, 0)) //jos kuolla
            {
                GameObject fataaliVeri = Instantiate(FataaliVeri, hit.point + -Vector3.forward, Quaternion.LookRotation(-hit.normal)); //spawnataan modernin tappouksen muséo

                

                // A zero-size trigger collider stops blocking movement and rays.
                col.size = Vector3.zero; //sammutetaan omistajan collider
                col.isTrigger = true;

                if (ctrl != null) //Jos ihminen sammuta collider
                {
                    ctrl.enabled = false;
                }

                if (opjekti) //Ohuella deobjektilla voi sammuttaa lisää jos omistaja on ohueuden sammutin
                {
                    opjekti.SetActive(false);
                }

                // The knife script calls GunHit only on "Pahapoika", so untagging keeps the body
                // from being hit again.
                gameObject.tag = "Untagged"; //estää torneilta rypemisen (kuollutbottipoika.jpg)

                // Only the first matching flag is used. katuTyyppi defaults to true, so bossi,
                // vanki and vartija need it cleared.
                if (useDisableScript) //jos elävä
                {
                    if (katuTyyppi) //laitetaan pois silmistä
                    {
                        // The matching component must be present, or the .enabled access throws.
                        GetComponent<VeryHighQualityBot>().enabled = false;
                    }
                    else if (bossi)
                    {
                        GetComponent<VeryHighQualityBoss>().enabled = false;
                    }else if (vanki)
                    {
                        GetComponent<VeryHighQualityPrisioner>().enabled = false;
                    }else if (vartija)
                    {
                        GetComponent<veryHighQualityVartija>().enabled = false;

                        if (GetComponent<ActivateVartija>() != null) //joillain vartijoilla ei ole activatevartijascriptiä
                        {
                            GetComponent<ActivateVartija>().enabled = false; //eivät näkyviin laurille jos ei ole active
                        }

                    }
                }
                Debug.Log(transform.name + " Kuolema"); //tappolokit
                anim.SetBool("Kuolema", true); //grr backfire kill that programmerguy goblin
                // viisariHud must be assigned on every instance, because every death reports
                // netti.
                viisariHud.updateNet(netti); //hudin rahan update

                // Blood lasts 2 seconds, regardless of when the body is removed.
                Destroy(fataaliVeri, 2); //ei vuoda muistia

                // KadotusAika must outlast the death animation for it to be seen; the default of 0
                // removes the object almost at once.
                Invoke("totalDestruction", KadotusAika); //Viimeinen paska väkijoukon puhdistamiseen(?)
            }
        }
    }

    private void totalDestruction()
    {
        Destroy(gameObject); //cya bitch
    }
}
