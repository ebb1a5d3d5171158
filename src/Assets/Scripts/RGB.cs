/*
 * Cycles the light's colour around the hue wheel at full saturation and full value.
 */
using UnityEngine;

public class RGB : MonoBehaviour
{
    public float interval;
    public Light light;
    float hue;

    // Update is called once per frame
    void Update()
    {
        // Schedules one increment per frame, each delayed by interval, so hue grows by about 0.01
        // per frame and goes back to 0 once it reaches 1.
        Invoke("increment", interval);
        light.color = Color.HSVToRGB(hue, 1, 1);
    }

    void increment()
    {
        if (hue < 1)
        {
            hue += 0.01f;
        }

        else
        {
            hue = 0;
        }
    }

}
