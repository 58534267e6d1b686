// The host program: builds the scene, boots it and runs the commands read from stdin (PlayerPrefs file: env PLAYERPREFS, default ./playerprefs.txt).
using System;
using System.Globalization;
using System.Linq;
using Spine.Unity;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        C_HostScene.f_Build();
        Host.Boot();
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            Console.WriteLine("> " + string.Join(" ", w));
            if (w[0] == "quit") break;
            try { f_Run(w); }
            catch (Exception e) when (e is ArgumentException || e is FormatException) { Console.WriteLine("error: " + e.Message); }
        }
    }

    static void f_Frames(int count)
    {
        for (int i = 0; i < count && !Host.Quit; i++) Host.Frame();
    }

    static void f_Pointer(Vector2 p, bool held)
    {
        Host.SetPointer(p.x, p.y, held);
        f_Frames(1);
    }

    static void f_Run(string[] w)
    {
        int k = 1;
        switch (w[0])
        {
            case "wait": f_Frames((int)Math.Round(float.Parse(w.ElementAtOrDefault(1)) * 60)); break;
            case "down": f_Pointer(f_Point(w, ref k), true); break;
            case "move": f_Pointer(f_Point(w, ref k), true); break;
            case "up": f_Pointer(f_Point(w, ref k), false); break;
            case "tap":
                Vector2 p = f_Point(w, ref k);
                f_Pointer(p, true);
                f_Pointer(p, false);
                break;
            case "drag":
                Vector2 a = f_Point(w, ref k), b = f_Point(w, ref k);
                f_Pointer(a, true);
                for (int i = 1; i <= 30; i++) f_Pointer(Vector2.Lerp(a, b, i / 30f), true);
                f_Pointer(b, false);
                break;
            case "key":
                Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w.ElementAtOrDefault(1)));
                f_Frames(1);
                break;
            case "look": f_Look(); break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
    }

    /// <summary>
    /// "X Y" in screen pixels, or the name of an active object with an enabled collider (its centre);
    /// the point must be on the screen.
    /// </summary>
    static Vector2 f_Point(string[] w, ref int k)
    {
        Vector2 p;
        if (k < w.Length && float.TryParse(w[k], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
        {
            k += 2;
            p = new Vector2(x, float.Parse(w[k - 1], CultureInfo.InvariantCulture));
        }
        else
        {
            string name = k < w.Length ? w[k++] : throw new ArgumentException("missing point");
            GameObject found = Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && f_Collider(o) != null);
            if (found == null) throw new ArgumentException("no touchable object " + name);
            p = Camera.main.WorldToScreenPoint(f_Collider(found).bounds.center);
        }
        if (p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height)
            throw new ArgumentException($"{p.x:0},{p.y:0} is off the screen");
        return p;
    }

    static Collider2D f_Collider(GameObject obj)
    {
        Collider2D col = obj.GetComponent<Collider2D>();
        return col != null && col.enabled ? col : null;
    }

    /// <summary>
    /// The camera, then every active object on screen that draws or can be touched.
    /// </summary>
    static void f_Look()
    {
        Camera cam = Camera.main;
        Vector3 c = cam.transform.position;
        Console.WriteLine($"camera {c.x:0.##} {c.y:0.##} size {cam.orthographicSize:0.##}");
        foreach (GameObject obj in Host.Objects.Where(o => o.activeInHierarchy).ToList())
        {
            SpriteRenderer sprite = obj.GetComponent<SpriteRenderer>();
            SkeletonAnimation skel = obj.GetComponent<SkeletonAnimation>();
            Collider2D col = f_Collider(obj);
            MeshRenderer mesh = obj.GetComponent<MeshRenderer>();
            ParticleSystem fx = obj.GetComponent<ParticleSystem>();
            if (col == null && skel == null && (sprite == null || sprite.sprite == null) && mesh == null && (fx == null || !fx.isPlaying)) continue;
            Vector3 s = cam.WorldToScreenPoint(col != null ? col.bounds.center : obj.transform.position);
            Vector3 min = col != null ? cam.WorldToScreenPoint(col.bounds.min) : s, max = col != null ? cam.WorldToScreenPoint(col.bounds.max) : s;
            if (max.x < 0 || max.y < 0 || min.x > Screen.width || min.y > Screen.height) continue;
            string line = $"{obj.name} {s.x:0},{s.y:0} scale {obj.transform.lossyScale.x:0.##}";
            float rot = obj.transform.rotation.eulerAngles.z;
            if (Math.Abs(rot) > 0.5f && Math.Abs(rot - 360) > 0.5f) line += $" rot {rot:0}";
            if (sprite != null && sprite.sprite != null) line += " sprite " + sprite.sprite.name + (sprite.color.a < 1 ? $" alpha {sprite.color.a:0.##}" : "");
            if (skel != null) line += " anim " + (skel.state?.GetCurrent(0)?.Animation?.Name ?? "-");
            if (mesh != null) line += $" mesh alpha {mesh.material.color.a:0.##}";
            if (fx != null && fx.isPlaying) line += " particles";
            if (obj.tag != "Untagged") line += " tag " + obj.tag;
            if (col != null) line += " touch";
            Console.WriteLine(line);
        }
    }
}
