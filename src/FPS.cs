using UnityEngine;
using System;

public class FPS : MonoBehaviour
{
    private float accum = 0f; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    public float updateInterval = 0.5f;

    void Awake()
    {
        // Outside test builds the whole object is switched off, so Start and Update never run.
        if (IstTestversion._testversion == false)
        {
            gameObject.SetActive(false);
        }
    }
    void Start()
    {
        if (!guiText)
        {
            print("UtilityFramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        GameObject.Find("FPS Counter").guiText.pixelOffset = new Vector2(Screen.width, 0);
        GameObject.Find("FPS Counter").guiText.alignment = TextAlignment.Left; 
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Each frame adds its own rate, scaled by timeScale. At deltaTime 0.02 and timeScale 1, it
        // adds 50.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            string format = System.String.Format("{0:F2} FPS", fps);
            guiText.text = format;
            if (fps < 10)
                guiText.material.color = Color.red;
            else
                if (fps < 30)
                    guiText.material.color = Color.yellow;
                else
                    guiText.material.color = Color.green;
            // Restarting the sums makes each reading the mean of the last interval only.
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
