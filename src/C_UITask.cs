/*
 * Drives one task slot made of an item icon, a mask that slides up to show the fill, and a check
 * mark with particles and a sound. The task bar sets the icon with f_SetTask and then reports
 * progress in one of two ways. A finished task slides the mask full over half a second; a
 * percentage is applied at once or animated. In this class only the percentage paths show the
 * check mark, and only when the value is exactly 1.
 */
using UnityEngine;
using System.Collections;

public class C_UITask : MonoBehaviour
{
    [SerializeField]
    private GameObject mh_objThis;
    [SerializeField]
    private int m_taskNum;
    [SerializeField]
    private SpriteRenderer mh_objItemSprRend;
    [SerializeField]
    private Transform mh_objTaskCompletedMaskTransf;
    [SerializeField]
    private Transform mh_objTaskCompletedTransf;
    [SerializeField]
    private Transform mh_objTaskCompleteCheckTransf;
    /// <summary>
    /// Indexed by the integer value of the item enum, so its order must follow that enum.
    /// </summary>
    [SerializeField]
    private Sprite[] mm_TaskSprite;
    [SerializeField]
    private ParticleSystem mh_objTaskDoneParticles;
    [SerializeField]
    private float m_checkSpeed;
    [SerializeField]
    private float m_fillSpeed;

    public void f_ResetTask()
    {
        f_SetCompletedState(false);
        mh_objItemSprRend.sprite = null;
        // Zero x and y scale hides the check mark until setCheckCompleted grows it.
        mh_objTaskCompleteCheckTransf.localScale = new Vector3(0f, 0f, 1f);
        mh_objTaskCompletedMaskTransf.localPosition = Vector3.zero;
        mh_objTaskDoneParticles.Stop();
        // Deactivating hides the slot until f_SetTask activates it again.
        f_SetActivityState(false);
    }

    public void f_SetTask(C_Enums.Item item)
    {
        f_SetActivityState(true);
        mh_objItemSprRend.sprite = mm_TaskSprite[(int)item];
    }

    public void f_SetActivityState(bool state)
    {
        mh_objThis.SetActive(state);
    }

    public void f_SetCompletedState(bool state)
    {
        if (state)
        {
            StartCoroutine("setCompleted");
        }
        else
        {
            // Zero is the empty-mask position. setCompleted slides it from there to the full 0.365.
            mh_objTaskCompletedMaskTransf.localPosition = Vector3.zero;
        }
    }

    public IEnumerator setCompleted()
    {
        float step = 0f;
        Vector3 startPos = Vector3.zero;
        Vector3 endPos = new Vector3(0f, .365f, 0f);
        while (step < 1f)
        {
            // Fixed rate of 2 per second, so this fill takes 0.5 s whatever m_fillSpeed is.
            step += Time.deltaTime * 2f;
            step = step > 1f ? 1f : step;
            mh_objTaskCompletedMaskTransf.localPosition = Vector3.Lerp(startPos, endPos, Mathf.SmoothStep(0f, 1f, step));
            yield return null;
        }
    }

    public void f_SetPercentage(float percentage, bool asAnimation)
    {
        if (asAnimation)
        {
            f_UpdatePercentageAnim(percentage);
        }
        else
        {
            // Fill height is proportional to percentage: 0.5 gives a y of 0.1825, half of the full
            // 0.365.
            mh_objTaskCompletedMaskTransf.localPosition = new Vector3(0f, Mathf.Lerp(0f, .365f, percentage), 0f);
            // Exact comparison, so only a value of exactly 1 shows the check.
            if (percentage == 1f)
            {
                f_SetCheckCompleted();
            }
        }
    }

    public void f_UpdatePercentageAnim(float percentage)
    {
        StartCoroutine("updatePercentageAnim", percentage);
    }

    private IEnumerator updatePercentageAnim(float percentage)
    {
        float distance = 0f;
        Vector2 endPosition = Vector2.Lerp(Vector2.zero, new Vector2(0f, .365f), percentage);

        distance = Vector2.Distance(mh_objTaskCompletedMaskTransf.localPosition, endPosition);

        // MoveTowards advances by m_fillSpeed units per second without overshooting. Distance is
        // measured before each move, so the loop ends one frame after the mask arrives.
        while (distance > Mathf.Epsilon)
        {
            distance = Vector2.Distance(mh_objTaskCompletedMaskTransf.localPosition, endPosition);
            mh_objTaskCompletedMaskTransf.localPosition = Vector2.MoveTowards(mh_objTaskCompletedMaskTransf.localPosition, endPosition, m_fillSpeed * Time.smoothDeltaTime);
            yield return null;
        }

        if (percentage == 1f)
        {
            f_SetCheckCompleted();
        }
    }

    public void f_SetCheckCompleted()
    {
        StartCoroutine("setCheckCompleted");
    }

    private IEnumerator setCheckCompleted()
    {
        float step = 0f;

        mh_objTaskDoneParticles.Play();
        C_Audio.f_PlayFX("TaskCompleted");

        while (step < 1f)
        {
            // The check scale rises from 0 to 1 through C_Math.Berp over 1 / m_checkSpeed seconds;
            // with m_checkSpeed 4 that takes 0.25 s.
            step += Time.deltaTime * m_checkSpeed;
            step = step > 1f ? 1f : step;
            mh_objTaskCompleteCheckTransf.localScale = new Vector3(C_Math.Berp(0f, 1f, step), C_Math.Berp(0f, 1f, step), 1f);
            yield return null;
        }
    }
}
