/*
 * Extends the drag container so a locker's clothes come from a sprite array chosen by the current
 * animal and its mission type. Items are picked up by raycast on Cloth-tagged colliders and worn
 * when dropped on an Animal-tagged collider, which switches that animal's Spine skin and plays a
 * try-on animation. A drop anywhere else returns the item with its locker sorting restored. Reset
 * blanks every slot and turns colliders off; f_ActivateSet fills the slots, and
 * f_SetColliders(true) must follow before anything can be picked up.
 */
using UnityEngine;

public class C_LockerContainer : C_ObjectsDragContainer {

	#region Variables
	/// <summary>
	/// Slot index i is stored as the item's object type, which f_WearCloth appends to the skin
	/// name, so slot 2 worn as a hat becomes skin "Hat_2".
	/// </summary>
	[SerializeField]
	private C_LockerItem [] mmc_LockerItem;

	/// <summary>
	/// One sprite array per clothing category; f_ActivateSet indexes the chosen array by slot
	/// number.
	/// </summary>
	[SerializeField]
	private Sprite [] mm_KnittedHats;

	[SerializeField]
	private Sprite [] mm_Glasses;

	[SerializeField]
	private Sprite [] mm_Caps;

	[SerializeField]
	private Sprite [] mm_Mittens;

	[SerializeField]
	private Sprite [] mm_Umbrellas;

	#endregion

	/// <summary>
	/// Returns each slot to a hidden, blank state: local origin, no rotation, no sprite, Locker
	/// layer at order 1, and type -1. Colliders stay off until the open animation completes.
	/// </summary>
	public override void f_ResetContainer () {
		base.f_ResetContainer ();
		foreach (var item in mmc_LockerItem) {
			item.f_SetActive (false);
			item.f_GetTansform().localPosition = Vector3.zero;
			item.f_GetTansform().localRotation = Quaternion.identity;
			item.GetComponent<SpriteRenderer> ().sprite = null;
			item.GetComponent<SpriteRenderer> ().sortingLayerName = "Locker";
			item.GetComponent<SpriteRenderer> ().sortingOrder = 1;
			item.f_SetObjectType (-1);
		}
		f_SetColliders (false);
	}

	public void f_ActivateSet(bool state) {

		// Slot i shows sprite i of the current clothes set, so the chosen array needs at least as
		// many sprites as there are slots, or indexing throws IndexOutOfRangeException.
		for (int i = 0; i < mmc_LockerItem.Length; ++i) {
			mmc_LockerItem [i].f_SetActive (true);
			mmc_LockerItem [i].f_SetObjectType (i);
			mmc_LockerItem [i].GetComponent<SpriteRenderer> ().sprite = f_GetClothesSet () [i];
		}
		foreach (var item in mmc_LockerItem) {
			item.f_SetActive (true);
		}
	}

	/// <summary>
	/// Picks the sprite array from the current animal (cast to C_Enums.Animal) and its mission
	/// type. For example, Fox with mission 0 gives knitted hats and Bat with mission 1 gives
	/// umbrellas. Every other mission type, Spider, and any animal not listed fall back to glasses.
	/// </summary>
	public Sprite [] f_GetClothesSet() {
		switch ((C_Enums.Animal)C_GameScenes.f_GetCurrentAnimal ()) {
		case C_Enums.Animal.Fox:
			switch (C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ())) {
			case 0:
				return mm_KnittedHats;
			case 1:
				return mm_Glasses;
			default: 
				return mm_Glasses;
			}

		case C_Enums.Animal.Bat:
			switch (C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ())) {
			case 0:
				return mm_Glasses;
			case 1:
				return mm_Umbrellas;
			default: 
				return mm_Glasses;
			}

		case C_Enums.Animal.Mole:
			switch (C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ())) {
			case 0:
				return mm_Caps;
			case 1:
				return mm_Glasses;
			default: 
				return mm_Glasses;
			}

		case C_Enums.Animal.Owl:
			switch (C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ())) {
			case 0:
				return mm_Glasses;
			case 1:
				return mm_Mittens;
			default: 
				return mm_Glasses;
			}

		case C_Enums.Animal.Rabbit:
			switch (C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ())) {
			case 0:
				return mm_Mittens;
			case 1:
				return mm_Glasses;
			default: 
				return mm_Glasses;
			}

		case C_Enums.Animal.Spider:
			switch (C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ())) {
			case 0:
				return mm_Glasses;
			case 1:
				return mm_Glasses;
			default: 
				return mm_Glasses;
			}
		}
		return mm_Glasses;
	}

	/// <summary>
	/// While colliders are off, the raycast in f_CheckObject cannot hit any item, so nothing can be
	/// dragged.
	/// </summary>
	public void f_SetColliders(bool state) {
		foreach (var item in mmc_LockerItem) {
			item.f_GetColldier ().enabled = state;
		}
	}

	/// <summary>
	/// Raycasts from the pointer along +Z. A Cloth-tagged hit becomes the temp object and moves to
	/// the Characters layer at order 3, so it draws above the locker while carried. Hits on
	/// anything else are ignored.
	/// </summary>
	public override void f_CheckObject (Vector3 mousePosition) {
		RaycastHit2D hit = Physics2D.Raycast(mousePosition, Vector3.forward);
		if (hit.collider && hit.collider.CompareTag("Cloth"))
		{
			C_Audio.f_PlayFX("PickUp");
			f_SetTempObject(hit.collider.GetComponent<C_DragObject>());
			f_GetTempObject().GetComponent<SpriteRenderer>().sortingLayerName = "Characters";
			f_GetTempObject().GetComponent<SpriteRenderer>().sortingOrder = 3;
			f_SetCarryingState(true);
		}
	}

	/// <summary>
	/// On release, an Animal hit wears the carried item; a hit on anything else, or no hit at all,
	/// sends the item back to its start.
	/// </summary>
	public override void f_CheckIfMatches (Vector3 mousePosition) {
		RaycastHit2D hit = Physics2D.Raycast(mousePosition, Vector3.forward);
		if (hit.collider) {
			if (hit.collider.CompareTag ("Animal")) {
				// The Continue button is switched on only while it is still off, so repeated drops
				// leave it as it is.
				if (!C_UIPanel.f_GetButton (C_Enums.Button.Continue).f_GetState ()) {
					C_UIPanel.f_GetButton (C_Enums.Button.Continue).f_SetState (true, true);
				}
				C_Audio.f_PlayFX("WearCloth");
				f_WearCloth (hit.collider.GetComponent<C_AnimalVetOffice> ());
				// Puts every slot back at its origin with its collider on. If the dropped item is
				// one of these slots, the hide that follows wins, so that slot stays empty until
				// the next drop.
				foreach (var item in mmc_LockerItem) {
					item.f_SetActive (true);
					item.f_GetColldier ().enabled = true;
					item.f_GetTansform().localPosition = Vector3.zero;
					item.GetComponent<SpriteRenderer> ().sortingLayerName = "Locker";
					item.GetComponent<SpriteRenderer> ().sortingOrder = 1;
				}
				// This must run before f_ClearTempObject, because it reads the temp object.
				f_GetTempObject().f_SetActive(false);
				f_ClearTempObject ();
			} else {
				f_ReturnToStart ();
			}
		} else {
			f_ReturnToStart();
		}

	}

	/// <summary>
	/// Undoes the Characters layer set on pickup before the base method moves the item back.
	/// </summary>
	public override void f_ReturnToStart ()
	{
		f_GetTempObject().GetComponent<SpriteRenderer>().sortingLayerName = "Locker";
		f_GetTempObject().GetComponent<SpriteRenderer>().sortingOrder = 1;
		base.f_ReturnToStart ();
	}

	/// <summary>
	/// Builds the skin name from a category prefix plus the carried item's object type; for
	/// example, Mole on mission 1 dropping slot 3 gives "Glasses_3". SetSlotsToSetupPose then makes
	/// the slots show the new skin's attachments. Next it plays "&lt;mission&gt;_TryOn" once on
	/// track 0 and queues an idle after it. Any animal and mission pair not listed leaves the
	/// animal unchanged.
	/// </summary>
	public void f_WearCloth (C_AnimalVetOffice animal) {

		switch ((C_Enums.Animal)C_GameScenes.f_GetCurrentAnimal ()) {
		case C_Enums.Animal.Fox:
			switch (C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ())) {
			case 0:
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSkin ("Hat_" + f_GetTempObject().f_GetObjectType());
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSlotsToSetupPose ();
				// Mission 0 gives "0_TryOn". Fox then queues plain "Idle", while the other animals
				// queue a mission-prefixed idle.
				animal.f_GetAnimalSkeletonAnimation ().state.SetAnimation (0, C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) + "_TryOn", false);
				animal.f_GetAnimalSkeletonAnimation().state.AddAnimation (0, "Idle", false, 0);
				break;
			}
			break;

		case C_Enums.Animal.Spider:
			switch (C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ())) {
			case 1:
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSkin ("Glasses_" + f_GetTempObject().f_GetObjectType());
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSlotsToSetupPose ();
				animal.f_GetAnimalSkeletonAnimation ().state.SetAnimation (0, C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) + "_TryOn", false);
				animal.f_GetAnimalSkeletonAnimation().state.AddAnimation (0, C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) + "_Idle_1", false, 0);
				break;
			}
			break;

		case C_Enums.Animal.Mole:
			switch (C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ())) {
			case 0:
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSkin ("Cap_" + f_GetTempObject().f_GetObjectType());
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSlotsToSetupPose ();
				animal.f_GetAnimalSkeletonAnimation ().state.SetAnimation (0, C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) + "_TryOn", false);
				animal.f_GetAnimalSkeletonAnimation().state.AddAnimation (0, C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) + "_Idle_2", false, 0);
				break;
			case 1:
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSkin ("Glasses_" + f_GetTempObject().f_GetObjectType());
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSlotsToSetupPose ();
				animal.f_GetAnimalSkeletonAnimation ().state.SetAnimation (0, C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) + "_TryOn", false);
				animal.f_GetAnimalSkeletonAnimation().state.AddAnimation (0, C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) + "_Idle_2", false, 0);
				break;
			}
			break;

		case C_Enums.Animal.Bat:
			switch (C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ())) {
			case 1:
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSkin ("Umbrella_" + f_GetTempObject().f_GetObjectType());
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSlotsToSetupPose ();
				animal.f_GetAnimalSkeletonAnimation ().state.SetAnimation (0, C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) + "_TryOn", false);
				animal.f_GetAnimalSkeletonAnimation().state.AddAnimation (0, C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) + "_Idle_2", false, 0);
				break;
			}
			break;

		case C_Enums.Animal.Rabbit:
			switch (C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ())) {
			case 0:
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSkin ("Mittens_" + f_GetTempObject().f_GetObjectType());
				animal.f_GetAnimalSkeletonAnimation ().skeleton.SetSlotsToSetupPose ();
				animal.f_GetAnimalSkeletonAnimation ().state.SetAnimation (0, C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) + "_TryOn", false);
				animal.f_GetAnimalSkeletonAnimation().state.AddAnimation (0, C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) + "_Idle_2", false, 0);
				break;
			}
			break;
		}
	}




}
