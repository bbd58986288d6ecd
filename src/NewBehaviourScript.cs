/*
 * Toggles pause on each press of esc and lerps the Chronos clocks Group B and vnevremeni over 0.01
 * seconds. They go to time scale 1 when pause becomes true and to a scale near zero when it
 * becomes false.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    public bool pause = false;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        var mainClock = Chronos.Singleton<Chronos.Timekeeper>.instance.Clock("Group B");
        var vnevremeniClock = Chronos.Singleton<Chronos.Timekeeper>.instance.Clock("vnevremeni");
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("esc") && !pause)
        {
            pause = true;
            mainClock.LerpTimeScale(1, 0.01f, false);
            vnevremeniClock.LerpTimeScale(1, 0.01f, false);
            Debug.Log("ddd1");
        }

        else if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("esc") && pause)
        {
            pause = false;
            // Unity's global time scale is reset to 1 separately from the Chronos clocks.
            Time.timeScale = 1f;
            Debug.Log("ddd");
            mainClock.LerpTimeScale(0.00001f, 0.01f, false);
            vnevremeniClock.LerpTimeScale(0.0001f, 0.01f, false);
        }
    }
}
