/*
 * Supplies swipe and placement checks for subclasses. f_CheckGesture turns two points into one of
 * four directions, or Zero for short moves. f_CheckCollider looks for a tag at two points, and a
 * conditions array passes only when every entry is true.
 */
using UnityEngine;

public abstract class C_DirectionalSwipe : MonoBehaviour
{
    public C_Enums.SwipeDirection f_CheckGesture(Vector2 startPoint, Vector2 endPoint)
    {
        var delta = endPoint - startPoint;
        var dist = delta.magnitude;

        // A move shorter than 0.2 world units counts as no swipe. This also keeps the division
        // below from ever dividing by zero.
        if (dist < 0.2f)
            return C_Enums.SwipeDirection.Zero;

        var dir = delta / dist;

        return f_GetDragDirection(dir);
    }

    private C_Enums.SwipeDirection f_GetDragDirection(Vector2 dragVector)
    {
        var positiveX = Mathf.Abs(dragVector.x);
        var positiveY = Mathf.Abs(dragVector.y);
        C_Enums.SwipeDirection draggedDirection;
        // The larger axis wins and a tie goes vertical. For example, delta (0.3, 0.4) has length
        // 0.5 and dir (0.6, 0.8), so the result is Up.
        if (positiveX > positiveY)
        {
            draggedDirection = dragVector.x > 0 ? C_Enums.SwipeDirection.Right : C_Enums.SwipeDirection.Left;
        }
        else
        {
            draggedDirection = dragVector.y > 0 ? C_Enums.SwipeDirection.Up : C_Enums.SwipeDirection.Down;
        }

        return draggedDirection;
    }

    public bool f_CheckCollider(Vector2 positionA, Vector2 positionB, string tag) //тут проверяем коллайдеры стола и объекта
    {
        // The result is true only if each point hits some collider with the tag; the two hits need
        // not be the same collider.
        RaycastHit2D[] hitsA = Physics2D.RaycastAll(positionA, Vector3.forward);
        var checks = new bool[2];
        foreach (var hit in hitsA)
        {
            if (hit.collider.CompareTag(tag))
            {
                checks[0] = true;
                break;
            }
        }

        RaycastHit2D[] hitsB = Physics2D.RaycastAll(positionB, Vector3.forward);
        foreach (var hit in hitsB)
        {
            if (hit.collider.CompareTag(tag))
            {
                checks[1] = true;
                break;
            }
        }

        return checks[0] && checks[1];
    }

    /// <summary>
    /// An empty array returns true, and so does the empty array that the base f_GetConditionsSet
    /// returns.
    /// </summary>
    public bool f_CheckConditions(bool[] conditions)
    {
        foreach (var condition in conditions)
        {
            if (condition == false)
            {
                return false;
            }
        }
        return true;
    }

    public virtual bool[] f_GetConditionsSet(int setNumber)
    {
        return new bool[0];
    }
}
