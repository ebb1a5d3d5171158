/*
 * Caches this object's Animation at Start and plays inspectaus every frame F is held.
 */
using UnityEngine;

public class gun_functions : MonoBehaviour
{
    private Animation anim;

    void Start()
    {
        anim = GetComponent<Animation>();
    }

    void Update()
    {
        if (Input.GetKey("f"))
        {
            anim.Play("inspectaus");
        }
    }
}
