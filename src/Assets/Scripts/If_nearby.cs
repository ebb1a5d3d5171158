using UnityEngine;

public class If_nearby : MonoBehaviour
{
    public Transform character;
    public Transform target;
    float distance;
    // Update is called once per frame
    void Update()
    {
        // Recomputed every frame, so character must stay assigned or this throws.
        distance = Vector3.Distance(transform.position, character.transform.position);
    }
}
