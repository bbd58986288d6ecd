/*
 * Declares the delegate shapes and interfaces that Chronos code uses for time-scaled components.
 * The interfaces cover a per-component timeline with start, update, fixed-update and
 * property-adjust hooks, property sets for particle systems and rigid bodies, and a recorder that
 * can reset and estimate its memory use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Chronos
{
    public delegate void BackwardAction ();
    public delegate void ForwardAction ();
    /// <summary>
    /// ForwardFunc returns a value of T and BackwardFunc takes one, so the two can be paired over
    /// the same type.
    /// </summary>
    public delegate void BackwardFunc<T> (T transfer);
    public delegate T ForwardFunc<T> ();

    public interface IComponentTimeline
    {
        void Start ();
        void Update ();
        void FixedUpdate ();
        void AdjustProperties ();
    }
    /// <summary>
    /// The generic form binds a timeline to one Component subtype, which it exposes as component.
    /// </summary>
    public interface IComponentTimeline<T> : IComponentTimeline where T : Component
    {
        T component { get; }
    }
    public interface IParticleSystemTimeline : IComponentTimeline<ParticleSystem>
    {
        float playbackSpeed { get; set; }
        float time { get; set; }
        bool enableEmission { get; set; }
        bool isPlaying { get; }
        bool isPaused { get; }
        bool isStopped { get; }

        void Play (bool withChildren = true);
        void Pause (bool withChildren = true);
        void Stop (bool withChildren = true);
        bool IsAlive (bool withChildren = true);
    }
    public interface IRigidbodyTimeline
    {
        bool isKinematic { get; set; }
        float mass { get; set; }
        float drag { get; set; }
        float angularDrag { get; set; }
    }
    
    public interface IRecorder
    {
        void Reset ();
        int EstimateMemoryUsage ();
    }
}
