/*
 * Clickable UI element with a press animation. A tap calls f_Click, which scales the button down
 * and back, plays the button's sound, and only after the animation ends passes the button's enum
 * value to C_Core.f_ClickButton. m_isClicked stops a repeat tap from restarting the animation
 * partway through.
 */
using System.Collections;
using UnityEngine;

public class C_Button : MonoBehaviour
{
    [SerializeField]
    private C_Enums.Button me_button;

    [SerializeField]
    private GameObject mh_objThis;

    [SerializeField]
    private Transform mh_objThisTransf;

    private bool m_isClicked;

    public virtual void f_ResetButton()
    {
        m_isClicked = false;
        mh_objThisTransf.localScale = Vector3.one;
        f_SetState(false);
    }

    public virtual void f_Click()
    {
        // Taps that arrive while the press animation runs are dropped; the flag clears only at the
        // end of Click or in f_ResetButton.
        if (!m_isClicked)
        {
            m_isClicked = true;
            StartCoroutine("Click");
        }
    }

    public IEnumerator Click()
    {
        float step = 0;

        C_Audio.f_PlayUI(f_ButtonTypeToSoundInt(f_GetButtonType()));

        while (step < 1)
        {
            // At a rate of 8 per second, the press finishes in about 0.125 s.
            step += Time.deltaTime * 8;
            if (step > 1)
            {
                step = 1;
            }
            
            // Scale moves between full size and 0.9 along the shape C_Math.SemiCircle gives for
            // the smoothed step.
            mh_objThisTransf.localScale = (Vector3)Vector2.Lerp(Vector3.one, new Vector3(0.9f, 0.9f, 1), C_Math.SemiCircle(0f, 1f, Mathf.SmoothStep(0f, 1f, step)));

            yield return null;
        }

        m_isClicked = false;
        C_Core.f_ClickButton(f_GetButtonType());
    }

    public C_Enums.Button f_GetButtonType()
    {
        return me_button;
    }

    public virtual void f_SetState(bool state)
    {
        mh_objThis.SetActive(state);
    }

    public virtual void f_SetState(bool state, bool withAnim)
    {
    }

    public bool f_GetState()
    {
        return mh_objThis.activeInHierarchy;
    }

    public Transform f_GetTransform()
    {
        return mh_objThisTransf;
    }

    public virtual int f_ButtonTypeToSoundInt(C_Enums.Button button)
    {
        switch (button)
        {
            case C_Enums.Button.Play:
                return 0;
            case C_Enums.Button.Back:
                return 1;
            case C_Enums.Button.Continue:
                return 2;
            case C_Enums.Button.Dradetec:
                return 3;
            default:
                return 0;
        }
    }
}
