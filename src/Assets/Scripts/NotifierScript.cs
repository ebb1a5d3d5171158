using UnityEngine;
using UnityEngine.UI;
 
/// <summary>
/// This script points to targets that aren't currently on the viewport and clamps an icon image to
/// the edge of the screen to signal where the target is.
/// </summary>
public class NotifierScript : MonoBehaviour {
    //Assign these values in the inspector
    public float xOffset;       //The amount of offset to give the arrow on the x axis so that the center of the icon is what points to the target
    public float yOffset;       //The amount of offset to give the arrow on the y axis so that the center of the icon is what points to the target
    public float xBorderPadding = 50f; //The amount of space between the location of the arrow to the border of the screen
    public float yBorderPadding = 30f; //The amount of space between the location of the arrow to the border of the screen
    public float rotation;      //The rotation offset to give the arrow icon
    public float maxDistance;   //The distance from the camera that the icon will no longer be drawn
    public float minDistance;   //The distance from the camera that the icon will no longer be drawn
    public float scaleDistance; //The distance from the camera that the icon will begin to decrease in size
    public Texture arrow_texture; //The texture to draw for the arrow
    public Texture Info_texture; //The texture to draw the icon with when there is no clamp effect occuring
    public Vector3 infoScale;  //Scale of the target marker icon
	public Vector3 arrowScale;  //Scale of the arrow icon
    public bool state; //Is the icon currently being drawn or not
 
    private static bool showingArrow = false;
    private bool ourState = false; //A state unique to each instance of this script
    private float timeCount;
	private Vector3 clampedPos; //The possibly changed position of the icon to make sure that it is fully on the screen
    private Vector3 p; //Unclamped position of the icon
 
    private GameObject realObject; //The icon instance shown on the hud
    private RawImage realImg; //A cached RawImage that is used when drawing the icon
	public GameObject gun; //Ase, kohde
	public GameObject arrow; //viittoja päädyssä
	public GameObject hud; //hudi


    void LateUpdate () {
		// The marker is created only strictly between minDistance and maxDistance, and only if
		// none exists.
		if(Vector3.Distance(Camera.main.transform.position, gun.transform.position) < maxDistance && Vector3.Distance(Camera.main.transform.position, gun.transform.position) > minDistance && state == false) //Jos tarpeeksi lähellä luodaan merkki kohteen painotukseen
		{
			state = true; //muistaa luoneensa merkin
			realObject = Instantiate(arrow);
			realObject.transform.SetParent(hud.transform); //Asettaa kohteen muiden merkkien kanssa samaan kasaan hudissa
			realImg = realObject.GetComponent<RawImage>();
		}
		else if(Vector3.Distance(Camera.main.transform.position, gun.transform.position) > maxDistance || Vector3.Distance(Camera.main.transform.position, gun.transform.position) < minDistance && state == true) //Jos kaukana niin ei nostata merkkiä näkyviin
		{
			state = false; //Ei ole merkkiä näkyvillä
			Destroy(realObject); //Tappoesine

		}
		// True only inside maxDistance and while a marker exists, so realObject and realImg are
		// set below.
		ourState = Vector3.Distance(Camera.main.transform.position, gun.transform.position) < maxDistance && state; //Ollaanko lähellä mitenkä

		if (ourState == true) {
            p = Camera.main.WorldToScreenPoint(gun.transform.position); //Kohteen todellinen sijainti ruudulla
            float sign = Mathf.Sign(p.z);
            // p.z is negative behind the camera; clampedPos then keeps the previous frame's value.
            if (sign == 1) { //kohde on kameran edessä
				if(Vector3.Distance(Camera.main.transform.position, gun.transform.position) < scaleDistance) //Jos kamera ollaan tarpeeksi lähellä niin merkki kasvaa kokoa
				{
					// This works out to infoScale * 40 / (maxDistance - d). E.g. max 100, d 60
					// gives 1x, and d 80 gives 2x. ourState keeps d below maxDistance, so the
					// divisor stays positive.
					realObject.transform.localScale = infoScale * 20 / (Map(Vector3.Distance(Camera.main.transform.position, gun.transform.position), 0, maxDistance, maxDistance, 0) / 2);
				}
				else
				{
					realObject.transform.localScale = infoScale;
				}
                realImg.texture = Info_texture;
				// Keeps the icon inside padded screen bounds, e.g. width 1920 with padding 50
				// gives x from 50 to 1870.
				clampedPos = new Vector3(Mathf.Clamp(p.x, 0 + xBorderPadding, Camera.main.pixelWidth - xBorderPadding), Mathf.Clamp(p.y, 0 + yBorderPadding, Camera.main.pixelHeight - yBorderPadding), 0);
            }
             
            Vector3 pos = clampedPos;
            pos.x += xOffset;
            pos.y += yOffset;
            realObject.transform.position = pos;
            realObject.transform.rotation = Quaternion.Euler(0, 0, rotation);

            timeCount = 0;
			// Exact float comparison works because Clamp returns the bound itself. Only the left
			// and right edges switch to the arrow.
			if (clampedPos.x == Camera.main.pixelWidth - xBorderPadding) //Jos kohde liian oikealla niin nuolet hieman oikealle
			{
				realObject.transform.rotation = Quaternion.Euler(0, 0, -90);
				realImg.texture = arrow_texture;
				realObject.transform.localScale = arrowScale;
			}
			else if (clampedPos.x == 0 + xBorderPadding) //Jos kohde liian vasemmalla niin nuolet hieman vasemmalle
			{
				realObject.transform.rotation = Quaternion.Euler(0, 0, 90);
				realImg.texture = arrow_texture;
				realObject.transform.localScale = arrowScale;
			}
		}
		
	}
	void OnDisable() 
	{
		// Clearing state lets the marker be recreated when the script is enabled again.
		Destroy(realObject); //Jos esine sammutetaan, sammuta realobject
		state = false;
	}
	void OnDestroy()
	{
		Destroy(realObject); //Jos esine tuhoutuu sammuu myös realobject
	}
	private float Map(float x, float in_min, float in_max, float out_min, float out_max) // map functio
	{
		return ((x - in_min) * (out_max - out_min) / (in_max - in_min)) + out_min; //that's finnish bro
	}
}
