using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Easing curves for the UI tweens and a random pick that skips used values.
/// </summary>
public static class C_Math
{
    /// <summary>
    /// Eases in with an overshoot that settles back; ends exactly on end.
    /// </summary>
    public static float Berp(float start, float end, float value)
    {
        value = Mathf.Clamp01(value);
        value = (Mathf.Sin(value * Mathf.PI * (0.2f + 2.5f * value * value * value)) * Mathf.Pow(1f - value, 2.2f) + value) * (1f + (1.2f * (1f - value)));
        return start + (end - start) * value;
    }

    public static Vector2 Berp(Vector2 start, Vector2 end, float value)
    {
        return new Vector2(Berp(start.x, end.x, value), Berp(start.y, end.y, value));
    }

    /// <summary>
    /// Eases out: fast at first, slow at the end.
    /// </summary>
    public static float Sinerp(float start, float end, float value)
    {
        return Mathf.Lerp(start, end, Mathf.Sin(value * Mathf.PI * 0.5f));
    }

    /// <summary>
    /// Eases in: slow at first, fast at the end.
    /// </summary>
    public static float Coserp(float start, float end, float value)
    {
        return Mathf.Lerp(start, end, 1f - Mathf.Cos(value * Mathf.PI * 0.5f));
    }

    /// <summary>
    /// Goes from start to end and back over 0..1 (end at 0.5).
    /// </summary>
    public static float SemiCircle(float start, float end, float value)
    {
        return Mathf.Lerp(start, end, Mathf.Sin(Mathf.Clamp01(value) * Mathf.PI));
    }

    /// <summary>
    /// A random int in [min, max) that is not in used.
    /// </summary>
    public static int f_GetRandomExcluding(List<int> used, int min, int max)
    {
        List<int> free = new List<int>();
        for (int i = min; i < max; i++)
        {
            if (!used.Contains(i))
                free.Add(i);
        }
        return free[Random.Range(0, free.Count)];
    }
}
