/*
 * Holds a start time and a duration, and cuts the duration by the time elapsed since the start.
 */
using UnityEngine;
using ArabicSupport;

public class CoroutineData
{
    public float startTime;
    public float duration;

    public CoroutineData()
    {
        this.startTime = 0;
        this.duration = 0;
    }


    public void calcuateNewDuration()
    {
        this.duration = this.duration - (Time.time - this.startTime);
    }


}
