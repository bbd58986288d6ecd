// Replacement for the rest of the Chronos time package: timelines that follow a global clock,
// occurrences that are undone when time goes back past them, and the position recorder.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Chronos
{
    public class Timeline : MonoBehaviour
    {
        class Occurrence
        {
            public float time;
            public bool repeatable, done = true;
            public Action forward, backward;
        }

        public string globalClockKey;
        float current;
        readonly List<Occurrence> occurrences = new List<Occurrence>();

        public Clock clock => Timekeeper.instance.Clock(globalClockKey);
        public float deltaTime => Time.deltaTime * clock.timeScale;
        public float fixedDeltaTime => Time.fixedDeltaTime * clock.timeScale;
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

        public float time
        {
            get => current;
            set
            {
                var before = current;
                current = value;
                if (value < before)
                    for (int i = occurrences.Count - 1; i >= 0; i--)
                        if (occurrences[i].done && value < occurrences[i].time)
                        {
                            occurrences[i].done = false;
                            occurrences[i].backward();
                            if (!occurrences[i].repeatable)
                                occurrences.RemoveAt(i);
                        }
                if (value > before)
                    foreach (var occurrence in occurrences.ToArray())
                        if (!occurrence.done && occurrence.time <= value)
                        {
                            occurrence.done = true;
                            occurrence.forward();
                        }
            }
        }

        // Runs before the object's own scripts, as the first component on its object.
        void FixedUpdate()
        {
            time += deltaTime;
        }

        public T Do<T>(bool repeatable, ForwardFunc<T> forward, BackwardFunc<T> backward)
        {
            var transfer = forward();
            occurrences.Add(new Occurrence { time = current, repeatable = repeatable, forward = () => transfer = forward(), backward = () => backward(transfer) });
            return transfer;
        }

        public IEnumerator WaitForSeconds(float seconds)
        {
            var until = current + seconds;
            while (current < until)
                yield return null;
        }
    }

    /// <summary>
    /// Empty in this stub, unlike Chronos, where a TimelineChild takes its time from the Timeline
    /// on a parent object.
    /// </summary>
    public class TimelineChild : MonoBehaviour { }

    // Records its object's position and velocity while its timeline goes forward, and puts them
    // back as recorded while it goes backward.
    public class CustomRecorder : MonoBehaviour
    {
        readonly List<(float time, Vector3 position, Vector2 velocity)> snapshots = new List<(float, Vector3, Vector2)>();

        void FixedUpdate()
        {
            var timeline = GetComponent<Timeline>();
            var body = GetComponent<Rigidbody2D>();
            if (timeline.deltaTime > 0)
                snapshots.Add((timeline.time, transform.position, body.velocity));
            if (timeline.deltaTime < 0)
            {
                snapshots.RemoveAll(s => s.time > timeline.time);
                if (snapshots.Count > 0)
                {
                    transform.position = snapshots[^1].position;
                    body.velocity = snapshots[^1].velocity;
                }
            }
        }
    }
}
