// Replacement for the rest of the Chronos time package: the timekeeper and its global clocks.
using UnityEngine;

namespace Chronos
{
    public class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {
        public static T instance { get; private set; }

        protected virtual void Awake()
        {
            instance = (T)this;
        }
    }

    public class Timekeeper : Singleton<Timekeeper>
    {
        // The global clock with this key on the timekeeper's object.
        public GlobalClock Clock(string key)
        {
            foreach (var clock in gameObject.GetComponents<GlobalClock>())
                if (clock.key == key)
                    return clock;
            return null;
        }
    }

    public class Clock : MonoBehaviour
    {
        public float localTimeScale = 1;
        public bool paused;
        float lerpFrom, lerpTo, lerpDuration, lerpElapsed = float.PositiveInfinity;

        public float timeScale => paused ? 0 : localTimeScale;

        // Reaches the target linearly over duration seconds of unscaled time.
        public void LerpTimeScale(float timeScale, float duration, bool steady = false)
        {
            lerpFrom = localTimeScale;
            lerpTo = timeScale;
            lerpDuration = duration;
            lerpElapsed = 0;
        }

        void FixedUpdate()
        {
            if (lerpElapsed > lerpDuration)
                return;
            lerpElapsed += Time.unscaledDeltaTime;
            localTimeScale = lerpFrom + (lerpTo - lerpFrom) * Mathf.Clamp01(lerpElapsed / lerpDuration);
        }
    }

    public class GlobalClock : Clock
    {
        public string key;
    }
}
