using UnityEngine;
using UnityEngine.UI;

public class VeitsiScripti : MonoBehaviour
{
	public float Damage; //aseen damage
	public float Bullet_Forward_Force; //mihin asti se damage menee
	public float fireRate = 0.5f; //missä välissä ammutaan
	public GameObject flare; //aseen osuma effecti
	private float nextFire; //fireRatea varten laskuri
	public Camera fpsCam; //fpskamera
	public AudioSource audioData;

	private Animator anim;
    public GameObject hudText;

	void Start()
	{
		anim = GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update()
	{
        // The hud text is rewritten every frame to show no ammo count.
        hudText.SetActive(true);
        hudText.GetComponent<Text>().text = "∞";
		// A click only plays the animation and sound; shoot is not called from this class.
		if (Input.GetMouseButtonDown(0) && Time.time > nextFire)//lue detect interactionscript, sama
		{
			nextFire = Time.time + fireRate;
			anim.SetTrigger("Ampuminen"); //aseen ampuminenliike animaatio
			audioData.Play(); //laukaus äänen toisto, yksi gunaudiosource?
		}
	}

	private void shoot()
	{
		RaycastHit hit;

		// Range is Bullet_Forward_Force / 10, e.g. 500 gives 50 units, so reach and push change
		// together.
		if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, Bullet_Forward_Force / 10)) //raycastaa niin pitkän kaiken värisen asian kaivoon ettei saa "shottikramppia"
		{
			Debug.Log(hit.transform.tag);
			// Pahapoika hits get no flare; GunHit spawns blood for them instead.
			if (hit.transform.tag != "Pahapoika") //jos ei ole pahispoika niin tapahtuu
			{
				shootParticle(hit);
			}
			dealForce(hit); //Tökkään että töksähtää

			if (hit.transform.tag == "Ikkuna")//ikkunan hajottaja
			{
				// Objects tagged Ikkuna must carry GlassBreak, and Pahapoika must carry Idie, or
				// these calls throw.
				hit.transform.GetComponent<GlassBreak>().BreakGlass();
			}
			else if(hit.transform.tag == "Pahapoika") //Pahispojan jumalo
			{
				hit.transform.GetComponent<Idie>().GunHit(hit, Damage);
			}
		}
		
	}

	private void shootParticle(RaycastHit hit) //Partikkeli partikkeli partikkeli oh yeahahahahahaha
	{
		GameObject impactGO = Instantiate(flare, hit.point, Quaternion.LookRotation(hit.normal));
		Debug.Log(hit.transform.name); //näin saa nimen joka venttery uppoaa
		Destroy(impactGO, 2); //destroy valot
	}

	private void dealForce(RaycastHit hit) //AV Forcen jumalo
	{
		if (hit.rigidbody != null) //Jos paskalla on fysiikkaa niin,
		{

			// The force points into the surface, along -normal, using the default ForceMode.Force.
			hit.rigidbody.AddForce(-hit.normal * Bullet_Forward_Force); //Tökki toisella puolella kun lyönti eri puolella töpöä, PUH LAATU
		}

	}
}
