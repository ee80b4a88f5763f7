using UnityEngine;
using UnityEngine.UI;

/** Fps attached to a UI text component should display the current FPS and should update every updateInterval sec */
public class CSharpFPS : MonoBehaviour {
    // Attach this to a UI Text to make a frames/second indicator.
    //
    // It calculates frames/second over each updateInterval,
    // so the display does not keep changing wildly.
    //
    // It is also fairly accurate at very low FPS counts (<10).
    // We do this not by simply counting frames per interval, but
    // by accumulating FPS for each frame. This way we end up with
    // correct overall FPS even if the interval renders something like
    // 5.5 frames.
     
    public float updateInterval = 0.5f;

    private float accum;       
    private float frames;     
    private float timeleft;    
    private Text fps;
     
    void Start(){
        fps = GetComponent<Text>();
        if (!fps){
            print("FramesPerSecond needs a GUIText component!");
            return;
        }
        // Caps the frame rate at 60 while this counter is active.
        Application.targetFrameRate = 60;
        // The first reading appears one updateInterval after Start.
        timeleft = updateInterval;  
    }
     
    void Update(){
        timeleft -= Time.deltaTime;
        // Adds each frame's instantaneous rate, scaled by timeScale; when paused at timeScale 0
        // deltaTime is 0, so this adds nothing and the reading waits for the resume.
        accum += Time.deltaTime > 0 ? Time.timeScale/Time.deltaTime : 0;
        ++frames;
             
        // Interval ended - update GUI text and start new interval
        if( timeleft <= 0.0 ){
            // Averages the per-frame rates; for example rates of 50 and 70 over two frames show
            // 60.00.
            fps.text = "FPS = " + (accum/frames).ToString("f2");
            // Resets to a full interval and drops any overshoot from the last frame.
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
