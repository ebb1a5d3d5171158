/*
 * Keeps player health in a static field shared by every instance and shows it as an image fill.
 * Awake seeds it from maxHp only once per run, so the value carries across scene reloads. When
 * health drops below zero, Update stops movement and the weapon, triggers the camera death
 * animation and fades in the game over screen. While E is held, it refills health and reloads the
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class hud : MonoBehaviour
{
    public Image img;
    public float maxHp;

    [HideInInspector]
    public static float curHp;

    private static bool firstAwake = true;

    public GameObject ukkeli;
    public GameObject ase;

    public Image GameOverScreen;

    public GameObject GameOver;

    public Animator cameraAnim;



    private void Awake()
    {
        // Aseta alkutila ainoastaan ensimmäisellä herätyksellä
        if (firstAwake)
        {
            curHp = maxHp;
            firstAwake = false;
        }
        
    }

    private void Start()
    {
        GameOverScreen.CrossFadeAlpha(0, 0, false);
        GameOver.SetActive(false);
        
    }

    // Update is called once per frame
    void Update()
    {
        //hpnvähennys alla
        img.fillAmount = Map(curHp, 0, maxHp, 0.1f, 0.95f);

        
        if (curHp < 0)
        {
            ukkeli.GetComponent<Movement>().enabled = false;
            cameraAnim.SetTrigger("Kuolema");
            if (ase != null)
            {
                ase.GetComponent<sejokakutihuti>().enabled = false;

            }

            GameOver.SetActive(true);
            GameOverScreen.CrossFadeAlpha(1, 2, false);

            if (Input.GetKey("e"))
            {
                // Refill before reloading, because Awake will not reset the value again.
                curHp = maxHp;
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }


       
    }

    public void updateHP(float damage)
    {
        // Damage is only applied while curHp is at most 100.
        if (curHp <= 100) {
            Debug.Log("Damage: " + damage);
            curHp -= damage;
            
        }
    }


    public float Map(float x, float in_min, float in_max, float out_min, float out_max)
    {
        // Linear remap. For example, curHp 50 of maxHp 100 gives 0.5 × 0.85 + 0.1 = 0.525.
        return (x - in_min) * (out_max - out_min) / (in_max - in_min) + out_min;
    }
    

    



}
