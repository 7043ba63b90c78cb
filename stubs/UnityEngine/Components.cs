// Stand-in for the Unity engine's built-in components: Camera, AudioSource (what plays is kept),
// physics whose rays stop on a blank backdrop 100 units along them (the scenes' geometry is not
// here), Rigidbody, Animation without clips, ParticleSystem, Canvas and CanvasGroup.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public int cullingMask = -1;
        public float fieldOfView = 60;
        public float depth;

        public static Camera main => Engine.roots.SelectMany(r => r.Tree()).SelectMany(g => g.components.OfType<Camera>())
            .FirstOrDefault(c => c.isActiveAndEnabled && c.CompareTag("MainCamera"));

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = MathF.Tan(fieldOfView * MathF.PI / 360);
            float x = (pos.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
            float y = (pos.y / Screen.height * 2 - 1) * tan;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1).normalized);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            float tan = MathF.Tan(fieldOfView * MathF.PI / 360);
            float x = v.x / v.z / tan / Screen.width * Screen.height, y = v.y / v.z / tan;
            return new Vector3((x + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, v.z);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        /// <summary>Every clip this source has played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        /// <summary>
        /// Only records the clip; no sound plays, unlike Unity.
        /// </summary>
        public void Play() => played.Add(clip);
        public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider { get; set; }
    }

    public static class Physics
    {
        static Collider backdrop;

        /// <summary>Every ray stops on the blank backdrop, a collider named and tagged "Environment", 100 units along it.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            if (!backdrop) backdrop = new GameObject("Environment", true, true) { tag = "Environment" }.AddComponent<Collider>();
            hit = new RaycastHit { point = ray.origin + ray.direction * 100, normal = -ray.direction, distance = 100, collider = backdrop };
            return true;
        }
    }

    public class Rigidbody : Component
    {
        static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        public Vector3 velocity;
        public Rigidbody() { bodies.Add(this); }

        /// <summary>
        /// Mass is taken as one, and the change lands at once; Unity's AddForce divides by mass and
        /// applies the force in the next physics step.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;

        internal static void Step(float dt)
        {
            bodies.RemoveAll(b => b.destroyed);
            // Bodies here only drift by their velocity, with no gravity, drag or collisions,
            // whereas Unity's Rigidbody falls under gravity by default.
            foreach (Rigidbody b in bodies.Where(b => b.gameObject.activeInHierarchy)) b.transform.position += b.velocity * dt;
        }
    }

    public enum WrapMode { Once = 1, Loop = 2 }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class AnimationCurve { }

    /// <summary>The clips are art: GetClip finds none, and nothing plays.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        public WrapMode wrapMode;
        public AnimationClip GetClip(string name) => null;
        public void CrossFade(string animation) { }
        public IEnumerator GetEnumerator() => Enumerable.Empty<AnimationState>().GetEnumerator();
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Emits nothing, whereas Unity's Play starts the particles.
        /// </summary>
        public void Play() { }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public bool overrideSorting;
        public int sortingOrder;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }
}
