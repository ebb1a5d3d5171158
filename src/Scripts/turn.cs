/*
 * Mouse-look: each frame adds the scaled mouse axes to a stored rotation, writing pitch to Xaxis
 * and yaw to Yaxis while keeping each object's other Euler angle. mouseSensivity is static, so
 * every instance shares one value.
 */
using UnityEngine;

public class turn : MonoBehaviour
{

    public float maxLookAngle = 85f;
    private Vector3 rotation;
    public GameObject Yaxis;
    public GameObject Xaxis;
    public static float mouseSensivity = 2f; // Default SensivityScale
    // Start is called before the first frame update
    
    public Vector3 startRotation;
    
    void Start()
    {
        Cursor.visible = false;
        rotation = startRotation;
      
        
    }

    // Update is called once per frame
    void Update()
    {
        Cursor.lockState = CursorLockMode.Locked;

     float mouseX = Input.GetAxis("Mouse X");
     float mouseY = Input.GetAxis("Mouse Y");

     // A step that would reach or pass ±maxLookAngle is dropped whole: at pitch 84 with limit 85,
     // a step of 2 is skipped.
     if (rotation.x + -mouseY*mouseSensivity < maxLookAngle && rotation.x + -mouseY * mouseSensivity > -maxLookAngle)
         { 
                 rotation.x += -mouseY * mouseSensivity;
     }

     rotation.z = 0f;
     rotation.y += mouseX*mouseSensivity;

     Xaxis.transform.eulerAngles = new Vector3(rotation.x, Xaxis.transform.eulerAngles.y, rotation.z);
     Yaxis.transform.eulerAngles = new Vector3(Yaxis.transform.eulerAngles.x, rotation.y, rotation.z);
    }
}
