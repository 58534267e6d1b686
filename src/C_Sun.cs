using UnityEngine;

///<summary>
/// Sun Things;
///</summary>

public class C_Sun : MonoBehaviour
{
    //Data
    [SerializeField]
    private Transform mh_objThisTransf;
    [SerializeField]
    private SpriteRenderer mh_objThisSprRend;
    [SerializeField]
    private float speed;

    /// <summary>
    /// Starts the level.
    /// </summary>
    public void f_StartLevel()
    {
        f_Animate();
    }

    /// <summary>
    /// Resets the level.
    /// </summary>
    public void f_ResetLevel()
    {
        StopAllCoroutines();
        mh_objThisTransf.localRotation = Quaternion.identity;
        mh_objThisTransf.localScale = Vector3.one;
    }

    /// <summary>
    /// Animate this instance.
    /// </summary>
    public void f_Animate()
    {
        StartCoroutine("animate");
    }

    /// <summary>
    /// Animate this instance.
    /// </summary>
    private System.Collections.IEnumerator animate()
    {
        float step = 0;
        Vector3 scaleFrom = new Vector3(1f, 1f, 1f);
        // The sun shrinks to 0.75 as it turns through 180 degrees, then grows back through the
        // second half turn.
        Vector3 scaleTo = new Vector3(0.75f, 0.75f, 1f);

        //Sun falling to the earth
        while (step < 1f)
        {
            // Each half takes about 1/speed seconds; smoothDeltaTime smooths jumps in frame time.
            step += Time.smoothDeltaTime * speed;
            step = step > 1f ? 1f : step;

            mh_objThisTransf.localScale = Vector3.Lerp(scaleFrom, scaleTo, Mathf.SmoothStep(0f, 1f, step));
            mh_objThisTransf.localRotation = Quaternion.Euler (new Vector3(0f, 0f, Mathf.LerpAngle(0f, 180f, step)));

            //repeat coroutine
            yield return null;
        }

        step = 0;

        //Sun going up to sky again
        while (step < 1)
        {
            step += Time.smoothDeltaTime * speed;
            step = step > 1 ? 1 : step;

            mh_objThisTransf.localScale = Vector3.Lerp(scaleTo, scaleFrom, Mathf.SmoothStep(0f, 1f, step));
            mh_objThisTransf.localRotation = Quaternion.Euler(new Vector3(0f, 0f, Mathf.LerpAngle(180f, 360f, step)));

            //repeat coroutine
            yield return null;
        }

        //Loop the function
        f_Animate();
    }
}
