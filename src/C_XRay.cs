/*
 * UI element for the X-ray screen that wraps the base slide with a show or hide sound, a button
 * sprite swap, and starting or clearing the animal's X-ray set. On hide the set is cleared as the
 * slide starts; on show it starts only after the slide finishes. Finishing a hide also advances
 * the office scene to its next step.
 */
using UnityEngine;

public class C_XRay : C_UIElement
{
    [SerializeField]
    private SpriteRenderer mh_objButtonSprRend;
    [SerializeField]
    private Sprite[] mm_ButtonSpr;

    [SerializeField]
    private C_XRaySetsContainer mc_XRaySetsContainer;

    public override void f_ResetElement()
    {
        base.f_ResetElement();
        mc_XRaySetsContainer.f_ResetContainer();
    }

    public override void f_StartTransitionAnimation(bool show)
    {
        base.f_StartTransitionAnimation(show);
        if (!show)
        {
            C_Audio.f_PlayFX("XRayHide");
            f_SwitchButtonState(show);
            f_GetXRaySetsContainer().f_ActivateSet(show);
        }
        else
        {
            C_Audio.f_PlayFX("XRayShow");
        }
    }

    public override void f_EndTransitionAnimation(bool show)
    {
        base.f_EndTransitionAnimation(show);

        f_GetXRaySetsContainer().f_ActivateSet(show);
        f_SwitchButtonState(show);

        if (!show)
        {
            C_GameScenes.f_GetScene(C_GameScenes.f_GetCurrentMainScene()).f_SwitchToNextStep(true);
        }
        
    }

    public void f_SwitchButtonState (bool state)
    {
        if (state)
        {
            // Sprite 1 stands for the shown state and sprite 0 for the hidden one.
            mh_objButtonSprRend.sprite = mm_ButtonSpr[1];
        }
        else
        {
            mh_objButtonSprRend.sprite = mm_ButtonSpr[0];
        }
    }

    public C_XRaySetsContainer f_GetXRaySetsContainer ()
    {
        return mc_XRaySetsContainer;
    }
}
