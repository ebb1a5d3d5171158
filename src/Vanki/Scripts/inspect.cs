using UnityEngine;

public class inspect : MonoBehaviour
{
    public Animation animaatioon;
    void update()
    {
       if (Input.GetKey("f"))
        {
            animaatioon.Play("inspectaus");
        }   
    }
}
