/*
 * Drives a NavMesh enemy that alternates between moving to a standing point and shooting. Update
 * steers the agent toward goingTo every frame and, once it has arrived, calls Paikallaan.
 * Paikallaan faces ukkeli and starts a Burst coroutine at most once per burstInterval. A burst
 * fires lipasKoko raycast shots, damaging the hud on a Player hit. It then picks the next goingTo:
 * outsideLocation when side.Inside is false, otherwise paikka1, paikka2 and paikka3 in turn.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;


public class VeryHighQualityBoss : MonoBehaviour
{
    public GameObject ukkeli;

    public hud hudi;



    public float aseDamage;

    /// <summary>
    /// Rotation index from 0 to 2; it advances only when a burst ends with side.Inside true.
    /// </summary>
    private float curDestPos = 0f;
    private Vector3 lookPos;


    public Vector3 goingTo;
    public Vector3 Paikka;
    public Vector3 paikka1;
    public Vector3 paikka2;
    public Vector3 paikka3;

    public Vector3 outsideLocation;


    public GameObject PaukunUlostaja, gunParticle;

    //Animation animator
    public Animator animaattori;

    public NavMeshAgent agentti;

    public float burstInterval;
    private float nextBurst;
    public float shootingSpeed;
    public float lipasKoko;

    public float kääntymisNopeus;
    private float nextShoot;

    //Gun sound
    public AudioSource sourceEngine;
    public AudioClip shootingSound;

    public whichSide side;
    void Start()
    {
        goingTo = Paikka;
    }

    void Update()
    {
        // Tarkistaa onko se perillä ja alkaa ampumaan kun on perillä
        if (agentti.remainingDistance != Mathf.Infinity && agentti.pathStatus == NavMeshPathStatus.PathComplete &&
            agentti.remainingDistance == 0 && Vector3.Distance(transform.position, goingTo) < 2f)
        {

            // Arrival needs a complete path, zero remaining distance and a position within 2 units
            // of goingTo; remainingDistance is Infinity while unknown, which counts as still
            // moving.
            animaattori.SetBool("Juokseminen", false);
            Paikallaan();
        }
        else
        {
            animaattori.SetBool("Juokseminen", true); 
        }

        agentti.SetDestination(goingTo);
    }

    private void Paikallaan()
    {
        lookPos = ukkeli.transform.position - transform.position;
        lookPos.y = 0;
        
        // With burstInterval 5, a burst started at time 10 blocks new ones until 15, even if it is
        // still firing.
        if (Time.time >= nextBurst)
        {
            Quaternion rotation = Quaternion.LookRotation(lookPos);
            // don't look up or down

            transform.rotation = rotation;
            StartCoroutine(Burst(shootingSpeed));
            nextBurst = Time.time + burstInterval;
        }
    }

    /// <summary>
    /// Ten steps, each after käänNop seconds, slerping toward the latest lookPos by fraction i/10
    /// (0, 0.1 … 0.9).
    /// </summary>
    IEnumerator updateDirection(Vector3 pos, float käänNop)
    {
        for (int i = 0;i< 10; i++)
        {

            yield return new WaitForSeconds(käänNop);
            Quaternion rotation = Quaternion.LookRotation(lookPos);
            transform.rotation = Quaternion.Slerp(transform.rotation,
                rotation, (i / 10f));
        }
    }

    IEnumerator Burst(float waitTime)
    {
        animaattori.SetBool("Ampuminen", true);
        // Each shot refreshes the flat direction to ukkeli, starts a turn, then waits waitTime
        // before firing along PaukunUlostaja's forward.
        for (int i = 0; i < lipasKoko; i++)
        {
            
            lookPos = ukkeli.transform.position - transform.position;
            lookPos.y = 0;

            StartCoroutine(updateDirection(lookPos, kääntymisNopeus));
            yield return new WaitForSeconds(waitTime);
            

                nextShoot = Time.time + shootingSpeed;

                //Play the gun sound
                sourceEngine.PlayOneShot(shootingSound);

                Debug.DrawRay(PaukunUlostaja.transform.position, PaukunUlostaja.transform.forward * 10000, Color.green);

                // Non-Player hits within 10000 units get a 2-second impact effect facing out of
                // the surface; a Player hit passes aseDamage to the hud.
                if (Physics.Raycast(PaukunUlostaja.transform.position, PaukunUlostaja.transform.forward, out RaycastHit hit, 10000f))
                {
                    if (!hit.transform.CompareTag("Player"))
                    {
                        GameObject impactGO = Instantiate(gunParticle, hit.point, Quaternion.LookRotation(hit.normal));
                        Destroy(impactGO, 2f);
                    }
                    else
                    {
                        hudi.updateHP(aseDamage);
                    }
                }
            
        }

            animaattori.SetBool("Ampuminen", false);

        if(!side.Inside)
        {
            goingTo = outsideLocation;
        }
        else if(curDestPos == 0)
            {
                curDestPos++;
                goingTo = paikka1;
            }
            else if (curDestPos == 1)
            {
                curDestPos++;
                goingTo = paikka2;
            }
            else if (curDestPos == 2)
            {
                curDestPos = 0;
                goingTo = paikka3;
            }
    }

}
