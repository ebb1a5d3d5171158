/*
 * A needle swings about Z to show curNet, mapped linearly from 0..maxNet onto minTurn..maxTurn.
 * updateNet resets the slerp blend, which then grows with time, and once the blend reaches 1 the
 * needle sits on its target.
 */
using UnityEngine;

public class Viisari : MonoBehaviour
{

    public float curNet = 0f;
    public float maxNet = 500f;

    public float maxTurn;
    public float minTurn;
    private float dampening = 0;
    void Update()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation,
                Quaternion.Euler(0f, 0f, Map(curNet, 0f, maxNet, minTurn, maxTurn)), dampening);
         dampening += Time.deltaTime;
        
    }

    public void updateNet(float amount)
    {
         dampening = 0;
        curNet += amount;

    }


    public float Map(float x, float in_min, float in_max, float out_min, float out_max)
    {
        return (x - in_min) * (out_max - out_min) / (in_max - in_min) + out_min;
    }

}
