using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Movement : MonoBehaviour
{
    /// <summary>
    /// As used below, Horizontal gives the sideways x movement and Vertical gives the forward z
    /// movement.
    /// </summary>
    private string moveInputAxis = "Horizontal";
    private string turnInputAxis = "Vertical";
    public CharacterController control; //oma objekti
    public Camera fpsCamera; //fpskamera
    public float moveSpeed = 10f; //nopeus
    public float runMultiplier = 2f; //sprintin nopeuskerroin
    public float cameraHeight = 20f; //kameran korkeus
    public float heilutusAmount = 50f; //kameran heilunta
    public float heilutusSpeed = 10f; //kameran heilunta
    public float hyppyKorkeus = 100f; //kuinka korkealle pelaaja pomppaa
    public float hyppyNopeus = 10f; //kuinka monta pomppua
    public float hidastusKohta = 2f; //kuinka kauan hidastaa pompun jälkeen
    public float työntöVoima = 10f; //kuinka paljon paskasaa työntää eteen päin
    public float tippumisNopeus = 1000f; //kuinka nopeasti pelaaja tippuu kun pomppuedellinen pomppu loppuu
    public float kyykkyMäärä = 100f; //kuinka paljon pelaaja kyykkää
    public float kyykkyKerroin = 2f; //kuinka paljon kyykky hidastaa peliä
    private string direction = "up"; //kameran heilunta
    public float fireRate = 1;
    private float setRunSpeed;
    private float offset;
    private float setCameraHeight = 20f;
    private float setHyppyNopeus;
    private float nextFire;
    private bool IsGrounded;
    private bool shaking;

    /// <summary>
    /// Each run swings offset toward +heilutusAmount or -heilutusAmount, alternating direction. The
    /// camera moves by offset/10 once per start, e.g. offset 50 moves it 5 units up. shaking
    /// prevents overlapping runs.
    /// </summary>
    IEnumerator shake()
    {
        shaking = true;
        fpsCamera.transform.Translate(Vector3.up * offset / 10);

        if (direction == "up")
        {
            while (offset < heilutusAmount)
            {
                offset += heilutusSpeed * Time.deltaTime;
                yield return null;
            }
            direction = "down";
            shaking = false;
            yield break;
        }
        while (offset > -heilutusAmount)
        {
            offset -= heilutusSpeed * Time.deltaTime;
            yield return null;
        }
        direction = "up";
        shaking = false;
    }

    void OnDisable()
    {
        // The string overload matches the string StartCoroutine below. Clearing shaking lets
        // shaking start again after re-enabling.
        StopCoroutine("shake");
        shaking = false;
    }

    void FixedUpdate() //oletusupdate{}
    {
        // Pitch and roll are zeroed every physics step, so only yaw survives.
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0); //paskoo spawnmurha jos ei ole tämä
        // Speed = Distance/time
        // Distance = speed x time

        float moveHorizontal = Input.GetAxis(moveInputAxis); //sisendi vasemmalla ja oikealla scene inputilla
        float moveVertical = Input.GetAxis(turnInputAxis); //sisendi eteen ja taakse

        // Sprint needs forward input, no crouch and ground contact.
        if (Input.GetKey(KeyCode.LeftShift) && moveVertical > 0 && !Input.GetKey(KeyCode.LeftControl) && control.isGrounded) //Jos liikkuu eteenpäin ja teetä shift, laitetaan moveSpeed * nopeuskerroin
        {
            setRunSpeed = moveSpeed * runMultiplier;
            if (!shaking) StartCoroutine("shake"); //aloitetaan heilunta
        }
        else //Muussa tapauksessa palautetaan paskat normaaleiksi
        {
            setCameraHeight = cameraHeight;
            setRunSpeed = moveSpeed;
        }

        // This runs after the sprint check, so crouch overrides both speed and height.
        if (Input.GetKey(KeyCode.LeftControl)) //Jos kyykkyä niin hidastaminen
        {
            setRunSpeed = moveSpeed * kyykkyKerroin;
            setCameraHeight = cameraHeight - kyykkyMäärä;
        }

        control.height = setCameraHeight;

        Vector3 moveDirection = new Vector3(moveHorizontal, 0, moveVertical); //aikasemmat liikesuunnat summataan yhteen
        moveDirection = transform.TransformDirection(moveDirection); //otetaan suunta avaruudesta ja transformataan prefabin suunnaksi (w = forward)
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
        moveDirection *= setRunSpeed * Time.deltaTime; //aikaisemmat liikesuunnat kerrotaan nopeudella sekä deltatajia iloksi
        // A new jump starts only when grounded and the previous jump counter has run out.
        if (Input.GetKey("space") && Time.time > nextFire && control.isGrounded && setHyppyNopeus < 1) //Jos space ja ei ole pomppua ja maassa
        {
            setHyppyNopeus = hyppyNopeus; //aloittaa ensimmäisen pompun
        }

        // Example with hyppyNopeus 10, hidastusKohta 2 and hyppyKorkeus 100: the counter goes 9..5
        // here, giving y of 100/9 up to 100/5, then 4..0 below, where Map gives 6..10 and y falls
        // to 100/10. The jump lasts 10 steps.
        if (setHyppyNopeus > hyppyNopeus / hidastusKohta) //Jos on ensimmäinen pomppu ei hidasteta
        {
            setHyppyNopeus--;
            moveDirection.y = hyppyKorkeus / setHyppyNopeus * Time.deltaTime;
        }
        else if (setHyppyNopeus <= hyppyNopeus / hidastusKohta && setHyppyNopeus > 0) //Jos ei olla ensimmäisessä pompussa niin hidastetaan hyppyä
        {
            setHyppyNopeus--;
            moveDirection.y = hyppyKorkeus / Map(setHyppyNopeus, 0, hyppyNopeus, hyppyNopeus, 0) * Time.deltaTime; //Nopeus, min, max, min, max
        }
        else if (setHyppyNopeus < 1 && !control.isGrounded) //Jos ei ole pomppuja ja ei ole maansa tippuu koko ajan pelaaja
        {
            moveDirection.y = -tippumisNopeus * Time.deltaTime;
        }

        control.Move(moveDirection); //charactercontrolleri (caracon) liikuttaa annetun suunnan verran
    }
    /// <summary>
    /// Linear remap, e.g. Map(4, 0, 10, 10, 0) = 6. in_min equal to in_max divides by zero.
    /// </summary>
    public float Map(float x, float in_min, float in_max, float out_min, float out_max) //Map functio, muuttaa numeron low-high välistä paskan numeron numeroksi
    {
        return ((x - in_min) * (out_max - out_min) / (in_max - in_min)) + out_min; //finnish
    }

    void OnControllerColliderHit(ControllerColliderHit hit) //pelaaja törmäsi johonkin
    {
        Rigidbody body = hit.collider.attachedRigidbody; //riidit kiinni
        // Only non-kinematic rigidbodies can be pushed.
        if (body == null || body.isKinematic) //jos varmasti ei ole riidi
        {
            return;
        }

        // Mostly downward contact, as when standing on a body, does not push it.
        if (hit.moveDirection.y < -0.3) //riidi valikointi vähän vitun huonoa
        {
            return;
        }

        Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z); //suunta
        // Velocity is overwritten, not added to, and is horizontal only.
        body.velocity = pushDir * työntöVoima; //työnnä voimakas eteenpäin
    }
}
