/*
 * Runs one office visit as a stage machine over C_Enums.OfficeStage. f_StartScene sets the zoom,
 * starts the characters, clouds and sun, and enters ShowStory; f_SetStage then applies each stage.
 * Stages move on in three ways: outside calls to f_SwitchToStep or f_SwitchToNextStep, the A key
 * while at XRayStart, and chaining inside the scene, where ShowTasks and HideTasks pick their next
 * stage at once and the camera coroutines step forward when they finish. The stages a visit passes
 * through depend on the current animal and its mission type, which are read from C_GameScenes each
 * time. GoNext plays a farewell animation, marks the mission done and loads the Bye or WaitingRoom
 * scene.
 */
using System;
using UnityEngine;

///<Summary>
/// Script that controls the office scene
///</Summary>

public class C_SceneOffice : C_Scene
{
    //Data
    //scripts
    [SerializeField]
    private C_CharactersOffice mc_CharactersOffice;
    /// <summary>
    /// The locker is reset with the scene and opened at the WearCloth stage. f_GoNext turns off its
    /// container colliders before the farewell starts.
    /// </summary>
    [SerializeField]
    private C_Locker mc_Locker;

    /// <summary>
    /// In this file the fader is only set, on reset, to fully transparent black.
    /// </summary>
    [SerializeField]
    private SpriteRenderer mh_StoryFadderSprRend;

    //level elements
    [SerializeField]
    private C_ScrollBg mc_ScrollBgClouds;
    [SerializeField]
    private C_Sun mc_objSun;

    /// <summary>
    /// Current stage: None after a reset, and Intro and then ShowStory on start. After that it
    /// holds whatever f_SwitchToStep or f_SwitchToNextStep last stored. f_GetMissionStage exposes
    /// it.
    /// </summary>
    private C_Enums.OfficeStage me_OfficeStage;

    //Override

    /// <summary>
    /// Starts this instance.
    /// </summary>
    public override void f_StartScene ()
	{
        base.f_StartScene ();
        // Camera size and UI panel scale both start at 1.5. scaleCamera later moves both from
        // their current value to one shared target, so they stay equal through every zoom.
        Camera.main.orthographicSize = 1.5f;
        C_UIPanel.f_GetTransform ().localScale = new Vector3 (1.5f, 1.5f, 1);

        mc_CharactersOffice.f_StartCharacters ();
        mc_ScrollBgClouds.f_StartLevel ();
        mc_objSun.f_StartLevel ();

        // Intro has no work in f_SetStage, so within this call the scene passes through it
        // straight into ShowStory.
        me_OfficeStage = C_Enums.OfficeStage.Intro;
        f_SwitchToStep (C_Enums.OfficeStage.ShowStory);
    }

    /// <summary>
    /// Resets this instance.
    /// </summary>
    public override void f_ResetScene ()
	{
        base.f_ResetScene ();
        me_OfficeStage = C_Enums.OfficeStage.None;

        mc_CharactersOffice.f_ResetCharacters ();
        mc_ScrollBgClouds.f_ResetLevel ();
        // The locker is reset here but not started in f_StartScene. It is only opened later, at
        // WearCloth.
        mc_Locker.f_ResetLocker ();
        mc_objSun.f_ResetLevel ();

        //Reset the controls objects
        C_UIPanel.f_GetElement (C_Enums.UIElement.XRay).f_ResetElement ();
        mh_StoryFadderSprRend.color = new Color (0, 0, 0, 0);
    }

    #region Flow
    /// <summary>
    /// Switchs the step.
    /// </summary>
    /// <param name="step">Step.</param>
    public override void f_SwitchToStep (Enum step)
	{
        // The field is stored before f_SetStage runs, so a stage that chains on at once
        // (ShowTasks, HideTasks) keeps the later stage it switches to.
        me_OfficeStage = (C_Enums.OfficeStage)step;
        f_SetStage ((C_Enums.OfficeStage)step);
    }

    /// <summary>
    /// Use to manually move forwards or back in the steps
    /// </summary>
    /// <param name="update">If set to <c>true</c> update.</param>
    public override void f_SwitchToNextStep (bool update)
	{
        // Stepping uses the integer values of OfficeStage, so the declared order of that enum is
        // the flow. From a stage with value n, true goes to n + 1 and false to n - 1. A value that
        // matches no case changes only the stored field.
        if (update) { me_OfficeStage = (C_Enums.OfficeStage)((int)me_OfficeStage + 1); }
        else { me_OfficeStage = (C_Enums.OfficeStage)((int)me_OfficeStage - 1); }
        f_SetStage (me_OfficeStage);
    }

    /// <summary>
    /// Sets the stage.
    /// </summary>
    /// <param name="stage">Stage.</param>
    private void f_SetStage (C_Enums.OfficeStage stage)
	{
        //codigos a mudar dependendo do stage
        switch (stage)
		{
            case C_Enums.OfficeStage.Intro:
                
                break;
            // The continue button is switched on only if it is off. The tasks bar and medicine
            // chest are then filled, and the current animal's story is shown. The cast requires
            // that animal to be a C_AnimalVetOffice.
            case C_Enums.OfficeStage.ShowStory:

                //Button activate
                if (!C_UIPanel.f_GetButton (C_Enums.Button.Continue).f_GetState ())
                    C_UIPanel.f_GetButton (C_Enums.Button.Continue).f_SetState (true, true);

                //Set the tasks
                C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_SetTasks();

                //Fill the medicine chest
                C_UIPanel.f_GetElement(C_Enums.UIElement.MedicineChest).f_GetMedicineChestContainer().f_FillChest();
                
                //show story
                ((C_AnimalVetOffice)mc_CharactersOffice.f_GetAnimal (C_GameScenes.f_GetCurrentAnimal ())).f_ShowStory ();
                break;
            // Mirrors ShowStory: the continue button goes off only if it is on, and the story is
            // hidden.
            case C_Enums.OfficeStage.HideStory:

                //Button deactivate
                if (C_UIPanel.f_GetButton (C_Enums.Button.Continue).f_GetState ())
                    C_UIPanel.f_GetButton (C_Enums.Button.Continue).f_SetState (false, true);

                //hide story
                ((C_AnimalVetOffice)mc_CharactersOffice.f_GetAnimal (C_GameScenes.f_GetCurrentAnimal ())).f_HideStory ();
                break;
            // Fox and Rabbit on mission type 1 zoom to 0.3, Spider and Owl on type 0 zoom to 0.65,
            // and every other visit keeps a size of 1; scaleCamera moves on to the next stage when
            // the zoom ends.
            case C_Enums.OfficeStage.MoveCameraIn:
                // Example: a Fox on mission type 1, starting from size 1.5, zooms to 0.3. An
                // animal with no case here still runs a zoom to size 1 and still advances.
                switch (C_GameScenes.f_GetCurrentAnimal())
				{
                    case (int)C_Enums.Animal.Fox:
                        if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 1)
                            f_ScaleCamera(0.3f);
                        else
                            f_ScaleCamera(1);
                        break;
                    case (int)C_Enums.Animal.Owl:
                        if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 0)
                            f_ScaleCamera(0.65f);
                        else
                            f_ScaleCamera(1);
                        break;
                    case (int)C_Enums.Animal.Spider:
                        if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 0)
                            f_ScaleCamera(0.65f);
                        else
                            f_ScaleCamera(1);
                        break;
                    case (int)C_Enums.Animal.Rabbit:
                        if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 1)
                            f_ScaleCamera(0.3f);
                        else
                            f_ScaleCamera(1);
                        break;
                    default:

                        f_ScaleCamera(1);
                        break;
                }
                break;
            // ShowTasks does not wait for input. It reveals the tasks bar and at once picks the
            // next stage through f_SelectNextStep, so the stored stage ends up being the one
            // chosen there.
            case C_Enums.OfficeStage.ShowTasks:

                //Show the tasks
                C_UIPanel.f_SetElementsState(C_Enums.UIElement.TasksBar, true);
                
                //Switch to the next step
                f_SelectNextStep();
                break;
            // The XRay panel stays open until an outside call or the A key in Update moves the
            // stage on. Only a Rabbit on mission type 1 gets an animation here: one played once,
            // then a looping one queued after it on track 0.
            case C_Enums.OfficeStage.XRayStart:

                //Activate XRay panel
                C_UIPanel.f_SetElementsState (C_Enums.UIElement.XRay, true);

                //Verify if it's the right animal
                if (C_GameScenes.f_GetCurrentAnimal () == (int)C_Enums.Animal.Rabbit && C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) == 1)
                {
                    mc_CharactersOffice.f_GetAnimal((int)C_Enums.Animal.Rabbit).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_XRay_0", false);
                    mc_CharactersOffice.f_GetAnimal((int)C_Enums.Animal.Rabbit).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_XRay_1", true, 0);
                }

                break;
            // The completion is reported to the tasks bar. Three animal and mission pairs also
            // play a return-to-idle animation; every other visit keeps its current animation.
            case C_Enums.OfficeStage.XRayEnd:
       
                //Deactivate XRay panel
                C_UIPanel.f_SetElementsState (C_Enums.UIElement.XRay, false);

                //Set the tasks to complete
                C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_UpdateCompletedTasks(1f, true);

                //Verify if it's the right animal
                if (C_GameScenes.f_GetCurrentAnimal () == (int)C_Enums.Animal.Rabbit && C_GameScenes.f_GetMissionType (C_GameScenes.f_GetCurrentAnimal ()) == 1)
                {
                    mc_CharactersOffice.f_GetAnimal((int)C_Enums.Animal.Rabbit).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_XRay_2", false);
                    mc_CharactersOffice.f_GetAnimal((int)C_Enums.Animal.Rabbit).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0);
                }
                else if (C_GameScenes.f_GetCurrentAnimal() == (int)C_Enums.Animal.Spider && C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 0)
                {
                    mc_CharactersOffice.f_GetAnimal((int)C_Enums.Animal.Spider).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_ToIdle", false);
                    mc_CharactersOffice.f_GetAnimal((int)C_Enums.Animal.Spider).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0);
                }
                else if (C_GameScenes.f_GetCurrentAnimal() == (int)C_Enums.Animal.Fox && C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 1)
                {
                    mc_CharactersOffice.f_GetAnimal((int)C_Enums.Animal.Fox).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_AfterScanner", false);
                    mc_CharactersOffice.f_GetAnimal((int)C_Enums.Animal.Fox).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0);
                }
                break;
            case C_Enums.OfficeStage.CameraOne:
                // Zooming to size 1 takes the scaleCamera branch that returns the camera to the
                // origin and the UI scale to 1. The stage then advances when the coroutine ends.
                f_ScaleCamera(1);
                break;
            // Treatment only shows the medicine chest and does not advance by itself, so the next
            // stage must come from an outside call.
            case C_Enums.OfficeStage.Treatment:
                //Show Medicine Chest
                C_UIPanel.f_SetElementsState(C_Enums.UIElement.MedicineChest, true);
                break;
            // HideTasks closes both panels and picks the following stage at once through
            // f_StepAfterTreatment.
            case C_Enums.OfficeStage.HideTasks:

                //Hide the tasks
                C_UIPanel.f_SetElementsState(C_Enums.UIElement.MedicineChest, false);
                C_UIPanel.f_SetElementsState(C_Enums.UIElement.TasksBar, false);
                
                //Switch to the next step
                f_StepAfterTreatment();
                break;
            case C_Enums.OfficeStage.MoveCameraOut:
                // moveCamera pans to (-0.75, 0) with z kept at -10, then advances one stage.
                f_MoveCamera(new Vector2(-0.75f, 0));
                break;
            case C_Enums.OfficeStage.WearCloth:
                // WearCloth does not advance; the stage changes only through an outside call.
                mc_Locker.f_OpenLocker(true);
                break;
            case C_Enums.OfficeStage.Ending:

                //Button activate
                if (!C_UIPanel.f_GetButton(C_Enums.Button.Continue).f_GetState())
                    C_UIPanel.f_GetButton(C_Enums.Button.Continue).f_SetState(true, true);
                break;
            case C_Enums.OfficeStage.GoNext:
                f_GoNext();
                break;
        }
	}

    /// <summary>
    /// Go to the next scene
    /// </summary>
    public void f_GoNext ()
	{
        mc_Locker.f_GetLockerContainer().f_SetColliders(false);
        // The coroutine is started by name, so this string must match the goNext method name
        // exactly.
        StartCoroutine("goNext");
	}

    private System.Collections.IEnumerator goNext()
    {
        C_GameScenes.f_SetIsClicked(true);

        //Button deactivate
        if (C_UIPanel.f_GetButton(C_Enums.Button.Continue).f_GetState())
            C_UIPanel.f_GetButton(C_Enums.Button.Continue).f_SetState(false, true);

        // track holds the entry that the wait below follows. Each animal case assigns it the
        // animation that ends the farewell.
        Spine.TrackEntry track = null;

        switch (C_GameScenes.f_GetCurrentAnimal())
        {
            case (int)C_Enums.Animal.Rabbit:
            case (int)C_Enums.Animal.Fox:
                // Rabbit and Fox share the name "Bye", looping on track 0. The wait therefore ends
                // after its first full loop.
                track = mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "Bye", true);
                break;

            case (int)C_Enums.Animal.Spider:
            case (int)C_Enums.Animal.Mole:
            case (int)C_Enums.Animal.Owl:
            case (int)C_Enums.Animal.Bat:
                // For these animals the mission type is prefixed to the name, so mission type 0
                // plays "0_Bye".
                track = mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) + "_Bye", true);
                break;
            case (int)C_Enums.Animal.Hedgehog:
                // Hedgehog plays a one-shot first part and queues a looping second part. track is
                // the queued entry, so the wait covers the first part and one loop of the second.
                mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) + "_Bye_0", false);
                track = mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) + "_Bye_1", true, 0);
                break;
        }

        //wait for call back
        yield return new Spine.Unity.WaitForSpineAnimationComplete(track);

        //Set the State
        C_GameScenes.f_SetMissionState(C_GameScenes.f_GetCurrentAnimal (), 1);

        // The current mission was marked with state 1 just above, so it already counts in this
        // check. When the check returns true the Bye scene loads; otherwise the waiting room does.
        if (C_GameScenes.f_CheckIfAllCompleted())
        {
            //Switch Scene
            C_GameScenes.f_ChangeScene(C_Enums.SceneType.Bye);
        }
        else
        {
            //Switch Scene
            C_GameScenes.f_ChangeScene(C_Enums.SceneType.WaitingRoom);
        }
    }

    /// <summary>
    /// Scale the camera and others
    /// </summary>
    /// <param name="scale">Scale.</param>
    public void f_ScaleCamera (float scale)
	{
        // Started by name with one argument, so the string must match the scaleCamera method name
        // exactly.
        StartCoroutine("scaleCamera", scale);
	}

    /// <summary>
    /// Scale the camera and adjust UI and things
    /// </summary>
    /// <returns>The camera.</returns>
    /// <param name="scale">Scale.</param>
    public System.Collections.IEnumerator scaleCamera (float scale)
	{
        //delay for 0.5 seconds
        yield return new WaitForSeconds (0.5f);

        float step = 0;
        Vector3 uiScaleStart = Vector3.zero;
        Vector3 uiScaleEnd = Vector3.zero;
        // Zoom-ins start from the origin and end left of and below it. Any other size starts from
        // the camera's current position and ends back at (0, 0, -10).
        Vector3 cameraPosStart = new Vector3(0, 0, -10);
        Vector3 cameraPosEnd = new Vector3(0, 0, -10);

        //Set a new scale value
        uiScaleStart = new Vector3 (C_UIPanel.f_GetTransform ().localScale.x, C_UIPanel.f_GetTransform ().localScale.y, 1f);
        uiScaleEnd = new Vector3 (scale, scale, 1f);

        float cameraSizeStart = 0;
        float cameraSizeEnd = 0;

        //Set a new scale value
        cameraSizeStart = Camera.main.orthographicSize;
        // One value drives both camera size and UI scale, so a zoom to 0.3 sets both to 0.3.
        cameraSizeEnd = scale;

        // Exact float equality holds because callers pass the same literals, 0.65f and 0.3f. Any
        // other value, including 1, takes the last branch.
        if (scale == 0.65f)
        {
            cameraPosEnd = new Vector3(-0.5f, -0.25f, -10);
        }
        else if (scale == 0.3f)
        {
            cameraPosEnd = new Vector3(-0.5f, -0.275f, -10);
        }
        else
        {
            cameraPosStart = C_GameScenes.f_GetCameraTransform().position;
        }

        // step grows by 1.25 per second, so after the half-second delay the zoom lasts about 0.8
        // seconds. At 60 fps each frame adds about 0.021. Capping step at 1 makes the last frame
        // land exactly on the end values.
        while (step < 1)
        {
            //Set the new step
            step += Time.deltaTime * 1.25f;

            //cap it off
            step = step > 1 ? 1 : step;

            C_UIPanel.f_GetTransform ().localScale = Vector3.Lerp (uiScaleStart, uiScaleEnd, Mathf.SmoothStep (0f, 1f, step));
            Camera.main.orthographicSize = Mathf.Lerp (cameraSizeStart, cameraSizeEnd, Mathf.SmoothStep (0f, 1f, step));
            C_GameScenes.f_GetCameraTransform().position = Vector3.Lerp(cameraPosStart, cameraPosEnd, Mathf.SmoothStep(0f, 1f, step));
            
            yield return null;
        }
        // This is how MoveCameraIn and CameraOne move on. Any other caller of f_ScaleCamera also
        // advances the stage when the zoom ends.
        f_SwitchToNextStep (true);
    }

    /// <summary>
    /// Moves the camera.
    /// </summary>
    /// <param name="position">Position.</param>
    public void f_MoveCamera (Vector2 position)
	{
        StartCoroutine("moveCamera", position);
	}

    /// <summary>
    /// Moves the camera in the scene
    /// </summary>
    /// <returns>The camera.</returns>
    /// <param name="position">Position.</param>
    public System.Collections.IEnumerator moveCamera (Vector2 position)
	{
		//delay for 0.5 seconds
        yield return new WaitForSeconds (0.5f);

        Vector3 cameraPosStart = C_GameScenes.f_GetCameraTransform().position;
		Vector3 cameraPosEnd = new Vector3 (position.x, position.y, -10);

		// step grows by 2 per second, so the pan lasts about half a second after the half-second
		// delay.
		float step = 0;

		//Start Animation
        while (step < 1)
        {
			//Set the new step
			step += Time.deltaTime * 2;

			//cap it off
			step = step > 1 ? 1 : step;

			//Lerp the positions
			C_GameScenes.f_GetCameraTransform().position = Vector3.Lerp (cameraPosStart, cameraPosEnd, Mathf.SmoothStep (0f, 1f, step));
			
			//Loop this coroutine
			yield return null;
		}

		f_SwitchToNextStep (true);
    }

    /// <summary>
    /// Select the next step
    /// </summary>
    private void f_SelectNextStep()
    {
        // The four animal and mission pairs that zoom in at MoveCameraIn advance one stage from
        // ShowTasks. Every other visit, including animals with no case here, jumps straight to
        // Treatment.
        switch (C_GameScenes.f_GetCurrentAnimal())
        {
            case (int)C_Enums.Animal.Rabbit:
                if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 1)
                    f_SwitchToNextStep(true);
                else
                    f_SwitchToStep(C_Enums.OfficeStage.Treatment);
                break;
            case (int)C_Enums.Animal.Spider:
                if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 0)
                    f_SwitchToNextStep(true);
                else
                    f_SwitchToStep(C_Enums.OfficeStage.Treatment);
                break;
            case (int)C_Enums.Animal.Owl:
                if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 0)
                    f_SwitchToNextStep(true);
                else
                    f_SwitchToStep(C_Enums.OfficeStage.Treatment);
                break;
            case (int)C_Enums.Animal.Fox:
                if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 1)
                    f_SwitchToNextStep(true);
                else
                    f_SwitchToStep(C_Enums.OfficeStage.Treatment);
                break;
            default:
                f_SwitchToStep(C_Enums.OfficeStage.Treatment);
                break;
        }
    }

    /// <summary>
    /// Takes a step after the treatment
    /// </summary>
    private void f_StepAfterTreatment()
    {
        // Rabbit and Fox on mission type 0, Mole on 0 or 1, and Bat on 1 advance one stage.
        // Spider, Owl, Hedgehog and the remaining mission types go to Ending.
        switch (C_GameScenes.f_GetCurrentAnimal())
        {
            case (int)C_Enums.Animal.Rabbit:
                if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 0)
                    f_SwitchToNextStep(true);
                else
                    f_SwitchToStep(C_Enums.OfficeStage.Ending);
                break;
            case (int)C_Enums.Animal.Spider:
                f_SwitchToStep(C_Enums.OfficeStage.Ending);
                break;
            case (int)C_Enums.Animal.Mole:
                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                {
                    case 0:
                    case 1:
                        f_SwitchToNextStep(true);
                        break;
                    default:
                        f_SwitchToStep(C_Enums.OfficeStage.Ending);
                        break;
                }
                break;
            case (int)C_Enums.Animal.Owl:
                f_SwitchToStep(C_Enums.OfficeStage.Ending);
                break;
            case (int)C_Enums.Animal.Bat:
                if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 1)
                    f_SwitchToNextStep(true);
                else
                    f_SwitchToStep(C_Enums.OfficeStage.Ending);
                break;
            case (int)C_Enums.Animal.Hedgehog:
                f_SwitchToStep(C_Enums.OfficeStage.Ending);
                break;
            case (int)C_Enums.Animal.Fox:
                if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == 0)
                    f_SwitchToNextStep(true);
                else
                    f_SwitchToStep(C_Enums.OfficeStage.Ending);
                break;
        }
    }

    #endregion Flow

    /// <summary>
    /// Gets the mission stage.
    /// </summary>
    /// <returns>The mission stage.</returns>
    public C_Enums.OfficeStage f_GetMissionStage ()
	{
        return me_OfficeStage;
    }

    /// <summary>
    /// Update method.
    /// </summary>
    void Update ()
	{
        // This is a keyboard path out of the x-ray. While the stage reported for the current main
        // scene is XRayStart, pressing A advances one stage.
        if ((C_GameScenes.f_GetScene(C_GameScenes.f_GetCurrentMainScene()) as C_SceneOffice).f_GetMissionStage() == C_Enums.OfficeStage.XRayStart && Input.GetKeyDown(KeyCode.A))
        {
            f_SwitchToNextStep(true);
        }
    }
}
