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
        // These names must match clocks defined on the scene's Timekeeper. They are looked up
        // every frame.
        var target = Chronos.Singleton<Chronos.Timekeeper>.instance.Clock("Group B");
        var target1 = Chronos.Singleton<Chronos.Timekeeper>.instance.Clock("vnevremeni");
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("esc") && !pause)
        {
            pause = true;
            target.LerpTimeScale(1, 0.01f, false);
            target1.LerpTimeScale(1, 0.01f, false);
            Debug.Log("ddd1");
        }

        else if ((UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("esc") && pause))
        {
            pause = false;
            Time.timeScale = 1f;
            Debug.Log("ddd");
            // The targets are near zero rather than zero, reached over 0.01 seconds. The two
            // clocks get different values.
            target.LerpTimeScale(0.00001f, 0.01f, false);
            target1.LerpTimeScale(0.0001f, 0.01f, false);
        }
    }
}
