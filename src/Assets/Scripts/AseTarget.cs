/*
 * Picking up a weapon reveals its real object in place of the other objects under the same parent.
 */
using UnityEngine;

public class AseTarget : MonoBehaviour
{
    public float katoamisAika = 0.5f;
    public GameObject aitoObjekti;

    public void pick()
    {
        foreach (Transform child in aitoObjekti.transform.parent)
        {
            child.gameObject.SetActive(false);
        }
        Destroy(gameObject, katoamisAika);
        // This must come after the loop, because the loop also hides aitoObjekti, which is itself
        // a child of that parent.
        aitoObjekti.SetActive(true);
    }
}
