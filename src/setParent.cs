/*
 * nappaus swaps the ase object for aitoAse by destroying one and activating the other, and theEnd
 * switches on the die and boss components.
 */
using UnityEngine;

public class setParent : MonoBehaviour
{

    public GameObject ase;
    public GameObject aitoAse;

    public VeryHighQualityBoss boss;
    public Idie die;

    public void nappaus()
    {
        Destroy(ase);
        aitoAse.SetActive(true);
    }

    void theEnd()
    {
        die.enabled = true;
        boss.enabled = true;
    }
    
   

}
