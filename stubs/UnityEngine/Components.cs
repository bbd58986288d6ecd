// Stand-in for the game engine's built-in components (UnityEngine.Rigidbody2D, colliders,
// Physics2D, Animator, AudioSource, SpriteRenderer, ParticleSystem). Nothing here moves bodies,
// solves contacts, animates, plays or draws: they keep what the scripts set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public bool isKinematic { get; set; }
        public float gravityScale { get; set; } = 1;
        public float mass { get; set; } = 1;

        // A force acts for one physics step.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }

    public static class Physics2D
    {
        // Each enabled collider counts as a 1 x 1 box at its object's position.
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Engine.objects.Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0)
                .SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled && Overlaps(c.transform.position, point, radius)).ToArray();

        static bool Overlaps(Vector3 box, Vector2 point, float radius)
        {
            float dx = Math.Max(Math.Abs(point.x - box.x) - 0.5f, 0), dy = Math.Max(Math.Abs(point.y - box.y) - 0.5f, 0);
            return dx * dx + dy * dy <= radius * radius;
        }

        // No contacts are solved here, so there is nothing to ignore.
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) { }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public void PlayOneShot(AudioClip clip) => Debug.Log(gameObject.name + " plays " + clip?.name);
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public int sortingOrder { get; set; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }
}
