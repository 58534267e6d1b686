/*
 * Runs the X-ray mini game on top of the generic drag container. f_ActivateSet picks the animal's
 * set and its step target. f_CheckObject pops a candy or ice-cream piece on click or picks up a
 * bone or leg, and f_CheckIfMatches drops the carried piece on a matching slot or sends it back.
 * Each pop and each correct drop counts one step, and reaching the target starts finishXRays,
 * which waits one second and advances the office scene. Both input handlers act only in the office
 * scene at the XRayStart stage.
 */
using UnityEngine;
using System.Collections;

public class C_XRaySetsContainer : C_ObjectsDragContainer
{
	[SerializeField]
	private C_XRaySet[] mmc_XraySet;
	/// <summary>
	/// Mask used for clicking on pieces; m_RaycastMask_1 is used for the drop targets.
	/// </summary>
	[SerializeField]
	private LayerMask m_RaycastMask_0;
	[SerializeField]
	private LayerMask m_RaycastMask_1;
	[SerializeField]
	private ParticleSystem[] mmh_objSparks;
	[SerializeField]
	private ParticleSystem[] mmh_objIceCreamParticles;
	[SerializeField]
	private ParticleSystem[] mmh_objCandiesParticles;

	/// <summary>
	/// Steps done so far, compared with m_maxStep after each pop or correct drop.
	/// </summary>
	private int m_currentStep;
	private int m_maxStep;

	public override void f_ResetContainer()
	{
		// Also cancels a pending finishXRays, so a reset during its one-second wait stops the
		// scene from advancing.
		StopAllCoroutines ();
		base.f_ResetContainer ();
		foreach (C_XRaySet set in mmc_XraySet)
        {
			set.f_ResetSet();
        }
		m_currentStep = 0;
		m_maxStep = 0;
    }

	public void f_ActivateSet (bool state)
    {
		if (state)
        {
			// Only Fox, Spider, Owl and Rabbit have sets, with targets of 5, 11, 8 and 5 steps.
			// Other animals leave m_maxStep at 0 and start no set.
			switch ((C_Enums.Animal)C_GameScenes.f_GetCurrentAnimal())
            {
				case C_Enums.Animal.Fox:
					m_maxStep = 5;
					mmc_XraySet[0].f_StartSet();
					break;

				case C_Enums.Animal.Spider:
					m_maxStep = 11;
					mmc_XraySet[1].f_StartSet();
					break;

				case C_Enums.Animal.Owl:
					m_maxStep = 8;
					mmc_XraySet[2].f_StartSet();
					break;

				case C_Enums.Animal.Rabbit:
					m_maxStep = 5;
					mmc_XraySet[3].f_StartSet();
					break;
            }
        }
        else
        {
		    f_ResetContainer();
        }
    }
		
	public override void f_CheckObject (Vector3 mousePosition)
	{
		if (C_GameScenes.f_GetCurrentMainScene() != C_Enums.SceneType.Office)
				return;
		
		if ((C_GameScenes.f_GetScene (C_GameScenes.f_GetCurrentMainScene ()) as C_SceneOffice).f_GetMissionStage () != C_Enums.OfficeStage.XRayStart)
				return;
		RaycastHit2D hit = Physics2D.Raycast (mousePosition, Vector3.forward, 15f, m_RaycastMask_0.value);
		if (hit.collider)
		{
            // Candy and ice-cream pieces are removed with a single click rather than dragged.
            if (hit.collider.CompareTag ("Candy") || hit.collider.CompareTag("IceCream"))
            {
                if (hit.collider.CompareTag("Candy"))
                {
                    // The particle index is the last character of the collider's name read as a
                    // digit. A piece named "Candy2" uses slot 2 of the candy particles, so these
                    // names must end in a digit.
                    mmh_objCandiesParticles[int.Parse(hit.collider.name.Substring(hit.collider.name.Length - 1))].transform.position = hit.collider.gameObject.transform.position;
                    mmh_objCandiesParticles[int.Parse(hit.collider.name.Substring(hit.collider.name.Length - 1))].Play();
                }
                else if (hit.collider.CompareTag("IceCream"))
                {
                    mmh_objIceCreamParticles[int.Parse(hit.collider.name.Substring(hit.collider.name.Length - 1))].transform.position = hit.collider.gameObject.transform.position;
                    mmh_objIceCreamParticles[int.Parse(hit.collider.name.Substring(hit.collider.name.Length - 1))].Play();
                }
                C_Audio.f_PlayFX("Magic");
                hit.collider.gameObject.SetActive(false);

                // Pops count toward the same target as bone and leg placements.
                m_currentStep++;
                if (m_currentStep >= m_maxStep)
                {
                    f_FinishXRays();
                }
                return;
            }

			if (hit.collider.CompareTag ("Bone") || hit.collider.CompareTag ("Leg"))
			{
				// The drift is stopped so it does not fight the carry.
				f_SetTempObject (hit.collider.GetComponent<C_DragObject> ());
				f_GetTempObject ().GetComponent<C_XRayDragObject> ().f_StopFloatMove ();
				f_SetCarryingState (true);
			}
		}
	}

	public override void f_CarryObject(Vector3 mousePosition)
	{
		// Lifts the carried piece 0.15 above the pointer; f_CheckIfMatches casts from the same
		// lifted point.
		base.f_CarryObject (new Vector3 (mousePosition.x, mousePosition.y + .15f, mousePosition.z));
	}

	public override void f_CheckIfMatches(Vector3 mousePosition)
	{
		if (C_GameScenes.f_GetCurrentMainScene() != C_Enums.SceneType.Office)
				return;

		if ((C_GameScenes.f_GetScene (C_GameScenes.f_GetCurrentMainScene ()) as C_SceneOffice).f_GetMissionStage () != C_Enums.OfficeStage.XRayStart)
				return;

		RaycastHit2D hit = Physics2D.Raycast (new Vector3(mousePosition.x, mousePosition.y + .15f, mousePosition.z), Vector3.forward, 15f, m_RaycastMask_1.value);

		if (hit.collider)
		{
			// A bone fits only the target with its own name, while any leg fits any leg target.
			if ((hit.collider.CompareTag ("Bone") && hit.collider.name == f_GetTempObject ().name) || (hit.collider.CompareTag ("Leg") && f_GetTempObject ().CompareTag ("Leg")))
			{
				// Uses the first spark system that is not already playing; if all are busy, none
				// plays.
				foreach (ParticleSystem par in mmh_objSparks)
				{
					if (!par.isPlaying)
                    {
						par.gameObject.transform.position = hit.collider.gameObject.transform.position;
						par.Play();
						break;
                    }
				}

                C_Audio.f_PlayFX("Magic");
				
				// Snaps the piece onto the target's position, rotation and flip before clearing
				// the carried reference.
				f_GetTempObject().transform.position = hit.collider.gameObject.transform.position;
				f_GetTempObject().transform.rotation = hit.collider.gameObject.transform.rotation;
				f_GetTempObject().GetComponent<SpriteRenderer>().flipX = hit.collider.gameObject.GetComponent<SpriteRenderer>().flipX;
				f_ClearTempObject();

				// Disabling the target keeps a second piece from matching the same slot.
				hit.collider.enabled = false;

				m_currentStep++;
				if (m_currentStep >= m_maxStep)
				{
					f_FinishXRays ();
				}
			}
			else
			{
				// A wrong target, or a drop on nothing, restarts the drift and returns the piece
				// to its start.
				f_GetTempObject().GetComponent<C_XRayDragObject> ().f_StartFloatMove ();
				f_ReturnToStart ();
			}
		}
		else
		{
			f_GetTempObject().GetComponent<C_XRayDragObject> ().f_StartFloatMove ();
			f_ReturnToStart ();
		}
	}

	public void f_FinishXRays()
	{
		StartCoroutine ("finishXRays");
	}

	private IEnumerator finishXRays()
	{
		yield return new WaitForSeconds (1f);
		C_GameScenes.f_GetScene (C_GameScenes.f_GetCurrentMainScene ()).f_SwitchToNextStep (true);
	}
}
