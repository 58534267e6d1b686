/*
 * Runs one click reaction at a time: the one-shot animation "1" plays with an effect sound, then
 * looping "0" resumes. m_isClicked ignores clicks until that finishes, and OnDisable resets both
 * the flag and the animation.
 */
using System.Collections;
using Spine.Unity;
using UnityEngine;

public class C_ClickReaction : MonoBehaviour
{
    [SerializeField] private SkeletonAnimation mh_objSkeletonAnimThis;
    private bool m_isClicked;

    void OnDisable()
    {
        m_isClicked = false;
        mh_objSkeletonAnimThis.skeleton.SetToSetupPose();
        mh_objSkeletonAnimThis.state.SetAnimation(0, "0", true);
    }

    public void f_ReactOnClick()
    {
        if (!m_isClicked)
            StartCoroutine("reactOnClick");
    }

    private IEnumerator reactOnClick()
    {
        m_isClicked = true;
        
        // The sound name is the object's name minus its first three characters, so "abcLamp" gives
        // "Lamp". A name shorter than three characters throws.
        C_Audio.f_PlayFX(name.Substring(3));
        
        var track = mh_objSkeletonAnimThis.state.SetAnimation(0, "1", false);

        yield return new WaitForSpineAnimationComplete(track);
        mh_objSkeletonAnimThis.state.SetAnimation(0, "0", true);
        m_isClicked = false;
    }
}
