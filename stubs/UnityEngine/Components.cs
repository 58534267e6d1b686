// Stand-in for the Unity engine's components and services: renderers, sprites, camera, 2D
// colliders and raycasts, particles, audio (printed as it starts), input, time, screen,
// PlayerPrefs (saved to a file) and Resources (silent placeholder clips).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class MeshRenderer : Renderer { }

    public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

    public enum KeyCode { A }

    /// <summary>
    /// An orthographic camera looking along +z.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 1f;
        public float aspect => (float)Screen.width / Screen.height;

        public static Camera main => Object.FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (screen.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                centre.y + (screen.y / Screen.height - 0.5f) * 2f * orthographicSize, centre.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 centre = transform.position;
            return new Vector3(((world.x - centre.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((world.y - centre.y) / (2f * orthographicSize) + 0.5f) * Screen.height, world.z - centre.z);
        }
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public class Collider2D : Behaviour
    {
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    /// <summary>
    /// A box in the object's plane, scaled by the object's world scale (rotation is not applied).
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), 0));
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    /// <summary>
    /// Rays here only ever run along z, so a ray is a point query over the enabled colliders of
    /// active objects; the one nearest the camera (lowest z) comes first.
    /// </summary>
    public static class Physics2D
    {
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            return Host.Objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0)
                .SelectMany(o => o.f_Components()).OfType<Collider2D>()
                .Where(c => c.enabled && c.bounds.Contains(origin))
                .OrderBy(c => c.transform.position.z)
                .Select(c => new RaycastHit2D { collider = c }).ToArray();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            return RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();
        }
    }

    /// <summary>
    /// A looping system plays until Stop(); a burst also ends by itself after a placeholder second.
    /// </summary>
    public class ParticleSystem : Component
    {
        public bool loop;
        private float m_endTime = -1f;

        public bool isPlaying => Time.time < m_endTime;
        public void Play() => m_endTime = loop ? float.PositiveInfinity : Time.time + 1f;
        public void Stop() => m_endTime = -1f;
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    /// <summary>
    /// Plays for the clip's length; each sound started is printed.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        private float m_endTime = -1f;

        public bool isPlaying => clip != null && Time.time < m_endTime;

        private string f_SourceName() => gameObject != null ? name : "audio";

        public void Play()
        {
            if (clip == null)
                return;
            m_endTime = Time.time + clip.length;
            Console.WriteLine($"sound {f_SourceName()}: {clip.name}");
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null)
                Console.WriteLine($"sound {f_SourceName()}: {oneShot.name}");
        }

        public void Stop() => m_endTime = -1f;
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
        public static float smoothDeltaTime => 1f / 60f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        public static bool multiTouchEnabled;
        public static Vector3 mousePosition { get; internal set; }
        internal static bool ms_held;
        internal static readonly HashSet<KeyCode> mm_keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> mm_keysThisFrame = new HashSet<KeyCode>();
        private static bool m_heldNow, m_heldBefore;

        internal static void f_BeginFrame()
        {
            m_heldBefore = m_heldNow;
            m_heldNow = ms_held;
            mm_keysThisFrame.Clear();
            mm_keysThisFrame.UnionWith(mm_keysDown);
            mm_keysDown.Clear();
        }

        public static bool GetMouseButton(int button) => button == 0 && m_heldNow;
        public static bool GetMouseButtonDown(int button) => button == 0 && m_heldNow && !m_heldBefore;
        public static bool GetMouseButtonUp(int button) => button == 0 && !m_heldNow && m_heldBefore;
        public static bool GetKeyDown(KeyCode key) => mm_keysThisFrame.Contains(key);
    }

    /// <summary>
    /// Ints kept in a text file (PLAYERPREFS names it; playerprefs.txt by default).
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> md_values;
        private static string ms_path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        private static Dictionary<string, int> f_Values()
        {
            if (md_values == null)
            {
                md_values = new Dictionary<string, int>();
                if (File.Exists(ms_path))
                {
                    foreach (string line in File.ReadAllLines(ms_path))
                    {
                        string[] parts = line.Split('=');
                        if (parts.Length == 2 && int.TryParse(parts[1], out int value))
                            md_values[parts[0]] = value;
                    }
                }
            }
            return md_values;
        }

        public static bool HasKey(string key) => f_Values().ContainsKey(key);
        public static int GetInt(string key) => f_Values().TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => f_Values()[key] = value;
        public static void Save() => File.WriteAllLines(ms_path, f_Values().Select(p => p.Key + "=" + p.Value));
    }

    /// <summary>
    /// No art exists: a clip is a silent placeholder named after its file.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            return new T { name = path.Substring(path.LastIndexOf('/') + 1) };
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Only the namespace is used.
    /// </summary>
    internal class Placeholder { }
}

namespace UnityEngine.Rendering
{
    /// <summary>
    /// Only the namespace is used.
    /// </summary>
    internal class Placeholder { }
}
