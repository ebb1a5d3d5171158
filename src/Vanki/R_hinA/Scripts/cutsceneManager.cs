/*
 * Starts an Animator cutscene once, either at Start when PlayOnAwake is set or when a
 * Player-tagged collider enters the trigger with PlayOnPositionTrigger set. Starting enables and
 * disables the two start lists, then fires the CutScene trigger. cutsceneEnd enables
 * ObjectsToEnable, destroys ObjectsToDestroy and can move ukkeli to the cutscene camera. The
 * cursor is hidden at Start and locked every frame.
 */
using UnityEngine;

public class cutsceneManager : MonoBehaviour
{
    public Animator Anim;
    public bool hideCursor = true;
    public bool PlayOnAwake;
    private bool alreadyPlayed;
    public bool PlayOnPositionTrigger;
    public GameObject ukkeli;


    public bool moveCharacterToAnimationEndlocation;

    public GameObject cutsceneCamera;
    public GameObject[] ObjectsToEnable;
    public GameObject[] ObjectsToEnableOnStart;
    public GameObject[] ObjectsToDestroy;
    public GameObject[] ObjectsToDisableOnStart;
    void Start()
    {

        Cursor.visible = false;
        if (PlayOnAwake == true && alreadyPlayed == false)
        {

            playCutscene();
        }
    }

    // Update is called once per frame
    void Update()
    {

        Cursor.lockState = CursorLockMode.Locked;
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.transform.tag);
        if (PlayOnPositionTrigger == true && alreadyPlayed == false && other.transform.CompareTag("Player"))
        {

            playCutscene();
        }

    }

    void playCutscene()
    {
        for (var i = 0; i < ObjectsToEnableOnStart.Length; i++)
        {
            ObjectsToEnableOnStart[i].SetActive(true);
        }
        for (var i = 0; i < ObjectsToDisableOnStart.Length; i++)
        {
            ObjectsToDisableOnStart[i].SetActive(false);
        }

        Anim.SetTrigger("CutScene");
        // alreadyPlayed is set only here, so both entry paths play at most once per instance.
        alreadyPlayed = true;
        Debug.Log("Starting CutScene");
    }
    void cutsceneEnd()
    {
        if (moveCharacterToAnimationEndlocation)
        {
            ukkeli.SetActive(false);
            // Only the position is copied, so ukkeli keeps its own rotation.
            ukkeli.transform.position = cutsceneCamera.transform.position;
            ukkeli.SetActive(true);
        }
        for (var i = 0; i < ObjectsToEnable.Length; i++)
        {
            ObjectsToEnable[i].SetActive(true);
        }
        for (var i = 0; i < ObjectsToDestroy.Length; i++)
        {
            Destroy(ObjectsToDestroy[i]);
        }
    }



}
