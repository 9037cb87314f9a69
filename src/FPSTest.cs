using UnityEngine;
using UnityEngine.UI;

public class FPSTest : MonoBehaviour
{
    private float updateInterval = 0.5f;

    private float accum; // FPS accumulated over the interval

    private int frames; // Frames drawn over the interval

    private float fpsRate; // Current framerate

    private float totalTime;
    
    private float timeleft; // Left time for current interval

    private void Start()
    {
        Application.targetFrameRate = 60;
        timeleft = updateInterval;
    }

    private void Update()
    {
        timeleft -= Time.deltaTime;
        accum += (1f / Time.unscaledDeltaTime);
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            fpsRate = accum / frames;
            GetComponent<UILabel>().text = "FPS = " + fpsRate.ToString("f2");
            if (fpsRate < 30)
            {
                totalTime += updateInterval - timeleft;
                if (totalTime > 2)
                {
                    checkFPSforEveryPlay();
                }
            }
            else
            {
                totalTime = 0;
            }
            timeleft = updateInterval;
            accum = 0f;
            frames = 0;
        }
    }
    private void checkFPSforEveryPlay()
    {

    }
}
