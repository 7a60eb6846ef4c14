/*
 * Counts seconds of play in a static gameTime through a repeating one-second call, and records the
 * current day of month at start.
 */
using UnityEngine;

public class TimeController : MonoBehaviour
{
    public static TimeController instance;

    public static int acceptTime;
    public static int gameTime;
    public static int dayTime;

    void Awake()
    {
        instance = this;
    }


    void Start()
    {
        dayTime = System.DateTime.Now.Day;
        

        InvokeRepeating("SecondByTime", 1f, 1f);
    }

    void SecondByTime()
    {
        gameTime += 1;
    }
}
