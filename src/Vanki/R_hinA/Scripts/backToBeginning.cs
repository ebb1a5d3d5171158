/*
 * Loads SampleScene_teksti when a collider whose object is named exactly "ukko" enters this
 * trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backToBeginning : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        
        if(other.transform.name == "ukko") {
            SceneManager.LoadScene("SampleScene_teksti");
        }
        
    }

}
