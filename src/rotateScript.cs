using UnityEngine;

public class rotateScript : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {    //yleinen rotaation scripti
        // Three degrees per second around Y, scaled by frame time.
        transform.Rotate(0, 3 * Time.deltaTime, 0);

    }
}
