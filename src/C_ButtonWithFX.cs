/*
 * Button variant that dispatches a tap at once, without the base press animation, and can appear
 * or disappear by scaling. Showing grows it from zero to full size and then starts an endless
 * pulse. Hiding shrinks it from its current scale and then deactivates it. Each animated change
 * first stops running coroutines, so a pulse or an earlier show or hide cannot fight the new one.
 */
using System.Collections;
using UnityEngine;

public class C_ButtonWithFX : C_Button
{
    [SerializeField]
    private AnimationCurve m_ScaleAnimCurve;

    public override void f_Click()
    {
        C_Audio.f_PlayUI(f_ButtonTypeToSoundInt(f_GetButtonType()));

        C_Core.f_ClickButton(f_GetButtonType());
    }

    public override void f_SetState(bool state, bool withAnim)
    {
        if (withAnim)
        {
            // The object must be active for its coroutine to run, even when it is being hidden.
            f_SetState(true);
            StopAllCoroutines();
            StartCoroutine("setState", state);
        }
        else
        {
            StopAllCoroutines();
            base.f_SetState(state);
        }
    }

    public IEnumerator setState(bool state)
    {
        float step = 0;
        Vector3 from = Vector3.zero;
        Vector3 to = Vector3.zero;

        // A Play button takes the global input lock during the animation; the lock is cleared at
        // the end for any button type.
        switch (f_GetButtonType())
        {
            case C_Enums.Button.Play:
                C_GameScenes.f_SetIsClicked(true);
                from = Vector3.one;
                break;
        }

        if (state)
        {
            f_GetTransform().localScale = Vector3.zero;
            from = Vector3.zero;
            to = Vector3.one;
        }
        else if (!state)
        {
            from = f_GetTransform().localScale;
        }

        while (step < 1)
        {
            // At a rate of 2 per second, a show or hide takes about half a second.
            step += Time.deltaTime * 2;
            step = step > 1 ? 1 : step;
            f_GetTransform().localScale = Vector3.Lerp(from, to, Mathf.SmoothStep(0f, 1f, step));
            yield return null;
        }

        if (state)
        {
            f_PulsingFX();
        }
        else
        {
            f_SetState(state);
        }

        C_GameScenes.f_SetIsClicked(false);
    }

    public void f_PulsingFX()
    {
        StartCoroutine("pulsingFX");
    }

    private IEnumerator pulsingFX()
    {
        float step = 0;
        Vector3 from = Vector3.one;
        Vector3 to = new Vector3(0.8f, 0.8f, 1);

        while (step < 1)
        {
            step += Time.deltaTime;
            // Wrapping back to 0 keeps step below 1, so the pulse repeats about once a second
            // until StopAllCoroutines runs or the object is disabled.
            step = step >= 1 ? 0 : step;
            f_GetTransform().localScale = Vector3.Lerp(from, to, m_ScaleAnimCurve.Evaluate(step));
            yield return null;
        }
    }
}
