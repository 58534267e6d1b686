/*
 * Drives a locker's Spine open animation and its clothes container. Opening fills and shows the
 * items, waits for the animation on track 0 to finish, then enables the item colliders. Resetting
 * clears the container and empties the track.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class C_Locker : MonoBehaviour {

	#region Private Variables

	[SerializeField]
	private C_LockerContainer mc_LockerContainer;


	[SerializeField]
	private SkeletonAnimation mh_objSkelAnimation;


	#endregion


	#region Public Fucntions

	public void f_StartLocker () {

	}

	public void f_ResetLocker () {
		mc_LockerContainer.f_ResetContainer ();
		mh_objSkelAnimation.state.SetEmptyAnimations (0);
	}

	public void f_OpenLocker ( bool state ) {
		C_Audio.f_PlayFX("OpenLocker");
		StartCoroutine ("openLocker");
	}

	IEnumerator openLocker () {
		mc_LockerContainer.f_ActivateSet (true);
		var track = mh_objSkelAnimation.state.SetAnimation (0, "0", false);
		// Colliders are enabled only after this wait, so clothes cannot be picked up while the
		// door is still animating.
		yield return new WaitForSpineAnimationComplete (track);
		mc_LockerContainer.f_SetColliders (true);
		yield return null;
	}

	public C_LockerContainer f_GetLockerContainer () {
		return mc_LockerContainer;
	}

	#endregion

}
