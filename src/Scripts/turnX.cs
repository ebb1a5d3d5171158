using UnityEngine;

/// <summary>
/// Start only zeroes the private rotation, and Update has an empty body.
/// </summary>
public class turnX : MonoBehaviour
{

    public float maxLookAngle = 85f;
    public float mouseSensivity = 10f;
    private Vector3 rotation;
    // Start is called before the first frame update
    
   
    void Start()
    {
        rotation = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
