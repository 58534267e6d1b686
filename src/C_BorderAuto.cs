/*
 * On Awake, moves this object's x to the left or right screen edge in world space, using the main
 * camera, or to world x 0 for MiddleCenter; y and z are kept, and any other anchor leaves it where
 * it is.
 */
using UnityEngine;

public class C_BorderAuto : MonoBehaviour
{
    public TextAnchor me_position;

    private void Awake()
    {
        switch (me_position)
        {
            case TextAnchor.MiddleLeft:
                transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Vector3.zero).x, transform.position.y, transform.position.z);
                break;
            case TextAnchor.MiddleRight:
                transform.position = new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x, transform.position.y, transform.position.z);
                break;
            case TextAnchor.MiddleCenter:
                transform.position = new Vector3(0, transform.position.y, transform.position.z);
                break;
        }
    }
}
