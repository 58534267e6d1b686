/*
 * Moves a medicine chest UI element in and out. Showing slides it to its local origin with a sine
 * ease, plays the cover's open animation, then enables the current animal's collider and the
 * chest's own colliders. Hiding first disables the colliders and plays cover animation "1", then
 * slides the chest in world space toward the given end position with a cosine ease. Start and
 * reset calls are forwarded to the chest's container.
 */
using UnityEngine;
using System.Collections;
using Spine;
using Spine.Unity;

public class C_MedicineChest : C_UIElement {

	#region Variable
	[SerializeField]
	private C_MedicineChestContainer mc_MedicineChestContainer;

	[SerializeField]
	private SkeletonAnimation mh_objCoverkSkeletonAnim;

	#endregion

	public override void f_StartElement () {
		base.f_StartElement ();
		mc_MedicineChestContainer.f_StartContainer ();
	}

	public override void f_ResetElement () {
		base.f_ResetElement ();
		// The track is emptied and the skeleton returned to its setup pose, so the cover shows its
		// default state before the next show.
		mh_objCoverkSkeletonAnim.state.SetEmptyAnimation (0, 0);
		mh_objCoverkSkeletonAnim.Skeleton.SetToSetupPose ();
		mc_MedicineChestContainer.f_ResetContainer ();
	}

	#region Public Functions
	public override C_MedicineChestContainer f_GetMedicineChestContainer () {
		return mc_MedicineChestContainer;
	}
	#endregion

	#region Move Coroutine
	/// <summary>
	/// parms[0] is the hide target as a Vector3 and is overwritten when showing; parms[1] is the
	/// show flag. Both are unboxed, so an argument of the wrong type throws InvalidCastException.
	/// </summary>
	public override IEnumerator move (params object[] parms) {

		Vector3 endPosition = (Vector3) parms [0],
		startPosition = Vector3.zero;
		bool show = (bool) parms [1];

		if (!show) {
			foreach (var col in f_GetColliders()) {
				col.enabled = show;
			}
			TrackEntry trackHide = mh_objCoverkSkeletonAnim.state.SetAnimation (0, "1", false);
			C_Audio.f_PlayFX ("MedicineChestHide");
			yield return new WaitForSpineAnimationComplete (trackHide);
		}
		if (show) {
			startPosition = f_GetTransform ().localPosition;
			endPosition = Vector3.zero;
		} else if (!show) {
			// Hiding interpolates world position, so the end position passed in is a world-space
			// point.
			startPosition = f_GetTransform ().position;
		}
		float step = 0;
		// Step advances by deltaTime divided by move time and is clamped to 1, so the last frame
		// lands exactly on the target; a move time of 0.5 at 60 fps takes 30 frames.
		float speed = 1 / f_GetMoveTime ();
		while (step < 1) {
			step += Time.deltaTime * speed;
			step = step > 1 ? 1 : step;
			if (show) {
				f_GetTransform ().localPosition = Vector3.Lerp (startPosition, endPosition, C_Math.Sinerp (0, 1, step));
			} else if (!show) {
				f_GetTransform ().position = Vector3.Lerp (startPosition, endPosition, C_Math.Coserp (0, 1, step));
			}
			yield return null;
		}
		if (show) {
			TrackEntry trackShow = mh_objCoverkSkeletonAnim.state.SetAnimation (0, "0", false);
			C_Audio.f_PlayFX ("MedicineChestShow");
			yield return new WaitForSpineAnimationComplete (trackShow);
		}
		if (show) {
			mc_MedicineChestContainer.f_GetCharactersOffisce ().f_GetAnimal (C_GameScenes.f_GetCurrentAnimal ()).f_GetCollider ().enabled = true;
			foreach (var col in f_GetColliders()) {
				col.enabled = show;
			}
		}
		// Runs in both directions once motion and animation are done, before the transition flag
		// is cleared and the end of the transition is reported.
		mc_MedicineChestContainer.f_SetPulsingItem ();
		f_SetTransitionState(false);
		f_EndTransitionAnimation(show);
	}
	#endregion
}
