/*
 * Moves a NavMesh agent to dest while the vartija's Idie health is above zero. Once that health is
 * zero or below, the agent instead follows ukkeli, aiming at a point varoEtäisyys × 10 units
 * behind ukkeli's facing. In both cases the walking animation stays on until the agent has a
 * complete path with no distance left.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class VeryHighQualityPrisioner : MonoBehaviour
{

    public Vector3 dest;

    public NavMeshAgent agent;

    public Animator animaattori;

    public GameObject vartija, ukkeli;

    public float varoEtäisyys;
    // Update is called once per frame
    void Update()
    {



        if(vartija.GetComponent<Idie>().health > 0)
        { 
        if (agent.remainingDistance != Mathf.Infinity && agent.pathStatus == NavMeshPathStatus.PathComplete &&
            agent.remainingDistance == 0)
        {
            animaattori.SetBool("Kävely", false);

        }
        else
        {
            animaattori.SetBool("Kävely", true);

        }

        agent.SetDestination(dest);
        }
        else
        {
            if (agent.remainingDistance != Mathf.Infinity && agent.pathStatus == NavMeshPathStatus.PathComplete &&
            agent.remainingDistance == 0)
            {
                animaattori.SetBool("Kävely", false);

            }
            else
            {
                animaattori.SetBool("Kävely", true);

            }


            // With varoEtäisyys 1, the goal is 10 units behind ukkeli along its forward axis.
            agent.SetDestination(ukkeli.transform.position - ukkeli.transform.forward * varoEtäisyys*10);
        }
    }
}
