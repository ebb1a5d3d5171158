/*
 * Every frame writes the slider value, mapped from 0..1 onto 0.2..10, into turn's shared static
 * sensitivity; a value of 0.5 gives 5.1.
 */
using UnityEngine.UI;
using UnityEngine;

public class SensivitySlider : MonoBehaviour
{
    public Slider slideri;

    void Update()
    {
       turn.mouseSensivity = Map(slideri.value, 0, 1, 0.2f, 10f);
    }

    public float Map(float x, float in_min, float in_max, float out_min, float out_max)
 {
        return (x - in_min) * (out_max - out_min) / (in_max - in_min) + out_min;
 }
}
