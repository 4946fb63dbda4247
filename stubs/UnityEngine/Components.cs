// Stand-in for the Unity engine, written for these scripts: colliders, camera, rigidbody, and blank holders for art and sound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual Vector3 LocalCenter => Vector3.zero;
        internal virtual Vector3 LocalHalf => new Vector3(0.5f, 0.5f, 0.5f);

        /// <summary>The axis-aligned world box around the collider's transformed local box.</summary>
        internal void WorldBox(out Vector3 min, out Vector3 max)
        {
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            Vector3 c = LocalCenter, h = LocalHalf;
            for (int i = 0; i < 8; i++)
            {
                var p = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero, size = Vector3.one;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalHalf => size / 2;
    }
    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        internal override Vector3 LocalCenter => center;
        /// <summary>
        /// Collision tests in this stub use the cube around the sphere, unlike Unity, which tests
        /// the sphere itself.
        /// </summary>
        internal override Vector3 LocalHalf => new Vector3(radius, radius, radius);
    }
    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f, height = 2f;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalHalf => new Vector3(radius, Math.Max(height / 2, radius), radius);
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float ViewHeight => orthographicSize * 2;
        float ViewWidth => ViewHeight * Screen.width / Screen.height;

        /// <summary>
        /// Rays here always run parallel to the camera's forward, as on an orthographic view, and
        /// fieldOfView is never read; Unity casts perspective rays unless the camera is set to
        /// orthographic.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            Transform t = transform;
            Vector3 origin = t.position + t.right * ((p.x / Screen.width - 0.5f) * ViewWidth) + t.up * ((p.y / Screen.height - 0.5f) * ViewHeight);
            return new Ray(origin, t.forward);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Transform t = transform;
            Vector3 d = w - t.position;
            return new Vector3((Vector3.Dot(d, t.right) / ViewWidth + 0.5f) * Screen.width,
                               (Vector3.Dot(d, t.up) / ViewHeight + 0.5f) * Screen.height, Vector3.Dot(d, t.forward));
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true, freezeRotation;
        public float drag;
        public Vector3 velocity = Vector3.zero;
    }

    public class Renderer : Component
    {
        [NonSerialized] Material own;
        /// <summary>Each renderer has its own material, made on first use.</summary>
        public Material material => own ??= new Material();
    }
    public sealed class MeshFilter : Component { public Mesh mesh; }
    public class ParticleEmitter : Component { public bool emit = true; }

    public class AudioBehaviour : Behaviour { }
    public sealed class AudioSource : AudioBehaviour
    {
        public AudioClip clip;
        public bool mute;
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        /// <summary>Every clip this source has played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip c) => played.Add(c);
        /// <summary>
        /// Here isPlaying turns true and never back, and nothing is heard; in Unity it becomes
        /// false once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; played.Add(clip); }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public sealed class AnimationState : TrackedReference
    {
        public float speed = 1, length = 1;
        public WrapMode wrapMode;
    }
    public sealed class Animation : Behaviour
    {
        public WrapMode wrapMode;
        internal string playing;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string clip] => states.TryGetValue(clip ?? "", out var s) ? s : states[clip ?? ""] = new AnimationState();
        public void CrossFade(string clip) => playing = clip;
        public bool IsPlaying(string clip) => playing == clip;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string property, float value) => floats[property] = value;
    }
    public class Mesh : Object { }
    public sealed class AudioClip : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public static class RenderSettings { public static Material skybox = new Material(); }
    public static class Cursor { public static bool visible = true; }
    public enum CursorMode { Auto }
    public sealed class Event { }
}
