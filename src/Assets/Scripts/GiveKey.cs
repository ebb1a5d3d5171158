/*
 * When diediedie's health reaches zero or below, shows avain after hiding every object under its
 * parent.
 */
using UnityEngine;

public class GiveKey : MonoBehaviour
{
    public Idie diediedie;
    public GameObject avain;
    bool alreadyGiven = false;

    // Update is called once per frame
    void Update()
    {
        if (diediedie.health <= 0 && !alreadyGiven)
        {
            foreach (Transform child in avain.transform.parent)
            {
                child.gameObject.SetActive(false);
            }
            // Without this flag the block would repeat every frame, because health stays at or
            // below zero.
            alreadyGiven = true;
            avain.SetActive(true);
        }
    }
}
