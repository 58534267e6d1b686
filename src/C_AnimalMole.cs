/*
 * Drives the mole's two treatment missions in a vet-office scene: it decides what happens when a
 * medical item is picked up, dragged over the mole and released. The mission type from
 * C_GameScenes picks which set of item checks applies, and f_CheckPair gates each branch on an
 * item and a number. While an item is dragged, per-frame handlers (sun cream, mixture, bandage)
 * advance a shared collide timer or a chain of Spine animations and report progress to the task
 * bar. On release, the completed-task count decides whether the item is returned as done or
 * unfinished. Spine callbacks then play voice clips, complete the drink step and reset the mole
 * once the final sun cream animation ends.
 */
using UnityEngine;

/// <summary>
/// Mole-specific overrides of the vet-office hooks; the held item, collide timer, task bar and
/// skeleton all come from accessors declared outside this class.
/// </summary>
public class C_AnimalMole : C_AnimalVetOffice
{

    // Pick the nedeed instruments

    public override void f_PickItem()
    {
        // Mission 0 starts the water hands animation on pickup, and mission 1 shows the mixture's
        // extra object; any other item or mission does nothing on pickup.
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Mole))
        {
            // The one-shot 0_Hands_0 plays first, then 0_Hands_1 is queued to loop while the water
            // is held.
            case 0: if (f_CheckPair(C_Enums.Item.Water, 2))
                {
                    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Hands_0", false);
                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Hands_1", true, 0);
                }
                break;
            // Turns on the mixture's additional object on the chest item, the sprite whose alpha
            // f_Mixture fades in and out while dragging.
            case 1: if (f_CheckPair(C_Enums.Item.Mixture, -1))
                {
                    f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_SetAdditionalObject(C_Enums.Item.Mixture, true);
                }
                break;
        }
    }

    // Carry instrument to its place
    public override void f_CarryingItem(Collider2D coll, Vector3 mousePosition)
    {
        // Called while an item is dragged; the three special handlers take the mission type and
        // the completed-task count their step expects, and other matched items just follow the
        // pointer.
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Mole))
        {
            case 0:
                // Sun cream is checked before the plain instruments because it needs the timed
                // spreading logic instead of simple following.
                if (f_CheckPair(C_Enums.Item.Suncream, 3)) { f_SunCream(0, coll, mousePosition, 3); }
                else if (f_CheckPair(C_Enums.Item.Thermometer, 0) || f_CheckPair(C_Enums.Item.Compress, 1) || f_CheckPair(C_Enums.Item.Water, 2)) { f_DefaultInstrument(coll, mousePosition); }
                break;
            case 1:
                // Mixture expects 1 completed task and bandage expects 2, matching the counts of 2
                // and 3 that f_ReleaseItem treats as finished for them.
                if (f_CheckPair(C_Enums.Item.Mixture, 1)) { f_Mixture(1, coll, mousePosition, 1); }
                else if (f_CheckPair(C_Enums.Item.Bandage, 2)) { f_Bandage(1, coll, mousePosition, 2); }
                else if (f_CheckPair(C_Enums.Item.Compress, 0) || f_CheckPair(C_Enums.Item.Candy, 3)) { f_DefaultInstrument(coll, mousePosition); }
                break;
        }
    }

    // Release instrument

    public override void f_ReleaseItem(bool isWithCollider)
    {
        // On release, every branch ends in f_ReturnItemToStartMed; the first flag is true when the
        // step counts as done and false when the item goes back unfinished.
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Mole))
        {
            case 0:
                // A collider on release means the item was dropped on something, so the simple
                // instruments play their treatment animation here instead of during the drag.
                if (isWithCollider)
                {
                    if (f_CheckPair(C_Enums.Item.Thermometer, 0))
                    {
                        Spine.TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Thermometer", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0); // Idle
                        f_ReturnItemToStartMed(true, track, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Compress, 1))
                    {
                        Spine.TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Compress", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0); // Idle
                        f_ReturnItemToStartMed(true, track, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Water, 2))
                    {
                        Spine.TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Drink", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0); // Idle
                        f_ReturnItemToStartMed(true, track, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Suncream, 3))
                    {
                        // A completed count of 4 is taken to mean the sun cream step is finished
                        // (f_SunCream is passed 3, the count before it completes).
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 4)
                        {
                            // Three cases: the final Suncream_3 has not started, so it is started
                            // and its track passed on; it is playing, so its current entry is
                            // passed; or the mole is already in 0_Idle_3, so there is no track to
                            // pass.
                            if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_3") && !f_CheckIfAnimalAnimationEquals(0, "0_Suncream_3"))
                            {
                                Spine.TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Suncream_3", false);
                                f_ReturnItemToStartMed(true, track, true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else if (f_CheckIfAnimalAnimationEquals(0, "0_Suncream_3"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else { f_ReturnItemToStartMed(true, null, true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }

                        }
                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 4)
                        {
                            // Sun cream is unfinished, so the mole drops back to its Idle_2 loop
                            // through Suncream_2 unless it is already there or on the way, and the
                            // cream returns unfinished.
                            if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_2") && !f_CheckIfAnimalAnimationEquals(0, "0_Suncream_2"))
                            {
                                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Suncream_2", false);
                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0); // Idle
                            }
                            f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                }
                else if (f_CheckPair(C_Enums.Item.Suncream, 3))
                {
                    // Releasing sun cream without a collider is handled exactly as with one, since
                    // progress depends only on the completed-task count.
                    if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 4)
                    {
                        if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_3") && !f_CheckIfAnimalAnimationEquals(0, "0_Suncream_3"))
                        {
                            Spine.TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Suncream_3", false);
                            f_ReturnItemToStartMed(true, track, true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else if (f_CheckIfAnimalAnimationEquals(0, "0_Suncream_3"))
                        {
                            f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else { f_ReturnItemToStartMed(true, null, true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                    }
                    else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 4)
                    {
                        if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_2") && !f_CheckIfAnimalAnimationEquals(0, "0_Suncream_2"))
                        {
                            f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Suncream_2", false);
                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0); // Idle
                        }
                        f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                }
                else { f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                break;

            case 1:
                if (isWithCollider)
                {
                    // In mission 1 only the compress plays its animation on release; mixture,
                    // bandage and candy are judged by the task count or started their animation
                    // while dragging.
                    if (f_CheckPair(C_Enums.Item.Compress, 0))
                    {
                        Spine.TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Compress", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0); // Idle
                        f_ReturnItemToStartMed(true, track, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Mixture, 1))
                    {
                        // The mixture's extra sprite is made fully transparent on any release,
                        // whatever the progress, so it does not linger on the returned bottle.
                        f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(C_Enums.Item.Mixture).GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                        // A count of 2 means the mixture step (expected at 1) is done; if the
                        // closing 1_Mixture_4 is still running, its entry is handed on so the
                        // return can follow that track.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "1_Mixture_4"))
                            {
                                // Passes the running 1_Mixture_4 entry; once it has ended the else
                                // branch below passes null instead.
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else { f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                        }
                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
                        {
                            // The mole closes its mouth (1_Mixture_1) and idles, unless it is
                            // already idling or closing, before the tool is returned unfinished.
                            if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "1_Mixture_1"))
                            {
                                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_1", false);
                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0); // Idle
                            }
                            f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());

                        }
                    } // Mixture()
                    else if (f_CheckPair(C_Enums.Item.Bandage, 2))
                    {
                        // A count of 3 means all four bandage stages in f_Bandage have run and
                        // reported the step complete.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                        {
                            f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else { f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                    }
                    else if (f_CheckPair(C_Enums.Item.Candy, 3))
                    {
                        // The candy is hidden right away because the 1_Eat animation shows the
                        // mole eating it.
                        f_GetTempObjectMed().f_SetActive(false);
                        Spine.TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Eat", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0); // Idle
                        f_ReturnItemToStartMed(true, track, true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                }
                else if (f_CheckPair(C_Enums.Item.Mixture, 1))
                {
                    // Same mixture handling as the collider case above: hide the sprite, then
                    // return as done or close the mouth and return unfinished.
                    f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(C_Enums.Item.Mixture).GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                    {
                        if (f_CheckIfAnimalAnimationEquals(0, "1_Mixture_4"))
                        {
                            f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else { f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                    }
                    else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
                    {
                        if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "1_Mixture_1"))
                        {
                            f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_1", false);
                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0); // Idle
                        }
                        f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                } // Mixture()
                else if (f_CheckPair(C_Enums.Item.Bandage, 2))
                {
                    // Bandage without a collider follows the same count-of-3 rule as with one.
                    if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                    {
                        f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else { f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                }
                else { f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                break;
        }
    }

    // Spread sun cream by mouse
    public override void f_SunCream(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {
        // Progress counts only while the pointer is over the animal and inside the area given to
        // f_CheckBounds; outside it the mole relaxes or finishes.
        if (f_CheckCollider(coll, "Animal") && f_CheckBounds(coll, mousePos, 0.2f, 0.8f, 0.1f, 0.9f))
        {
            // The timer goes up to 4; at 1.33 per second of contact that is about 3 seconds of
            // rubbing (4 / 1.33 ≈ 3.0).
            if (f_GetCollideTimerMed() < 4)
            {
                // The salve sound restarts whenever the clip has ended, but only while this step
                // is the current one, so it stops once the count moves past tasksCompl.
                if (f_GetAudioSourceMed().isPlaying == false && f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                {
                    f_GetAudioSourceMed().clip = C_Audio.f_GetFXAudioClip("Salve");
                    f_GetAudioSourceMed().Play();
                }

                // The salve meshes on the touched animal are reset to transparent and switched on;
                // the loop below sets their real alpha in the same frame.
                foreach (MeshRenderer meshRend in coll.GetComponent<C_AnimalVetOffice>().f_GetSalveMeshRenderers())
                {
                    meshRend.material.color = new Color(1, 1, 1, 0);
                    meshRend.gameObject.SetActive(true);
                }

                // The spreading animation starts only from the resting Idle_2 loop, so it is not
                // restarted every frame while it is already playing.
                if (f_CheckIfAnimalAnimationEquals(0, "0_Idle_2")) // Idle only
                {
                    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Suncream_0", false);
                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Suncream_1", true, 0);
                }
                // Example: at 60 fps deltaTime is about 0.0167, so each frame adds about 0.022 and
                // the timer reaches 4 after about 180 frames.
                f_SetColliderTimerMed(f_GetCollideTimerMed() + Time.deltaTime * 1.33f);
                foreach (MeshRenderer meshRend in coll.GetComponent<C_AnimalVetOffice>().f_GetSalveMeshRenderers())
                {
                    // Salve opacity follows the timer from 0 to 1, e.g. a timer of 2 gives alpha
                    // 0.5, so the cream appears as it is spread.
                    meshRend.material.color = new Color(1, 1, 1, Mathf.InverseLerp(0f, 4f, f_GetCollideTimerMed()));
                }
            }
            else
            {
                // With the timer at 4 or more, the closing 0_Suncream_3 starts once;
                // StateOnComplete later switches to 0_Idle_3 and removes the salve.
                if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_3") && !f_CheckIfAnimalAnimationEquals(0, "0_Suncream_3"))
                {
                    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Suncream_3", false);
                }
            }

            // Task progress uses the same 0–1 fraction as the salve alpha, and is sent only while
            // this step is the current one.
            if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
            {
                f_GetTaskBar().f_UpdateCompletedTasks(Mathf.InverseLerp(0, 4, f_GetCollideTimerMed()), false);
            }
        }
        else
        {
            // Leaving the area before the timer is full returns the mole to Idle_2 through
            // Suncream_2; the timer keeps its value, so rubbing later resumes from there.
            if (f_GetCollideTimerMed() < 4)
            {
                // Skipped while already in Idle_2 or Suncream_2, so the transition is not
                // restarted on every frame off the animal.
                if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_2") && !f_CheckIfAnimalAnimationEquals(0, "0_Suncream_2"))
                {
                    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Suncream_2", false);
                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0);
                }
            }
            else
            {
                // Even off the animal, a full timer still triggers the closing animation once, so
                // the step can finish after the pointer leaves.
                if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_3") && !f_CheckIfAnimalAnimationEquals(0, "0_Suncream_3"))
                {
                    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Suncream_3", false);
                }
            }
        }
    } // SunCream

    public override void f_Mixture(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {
        // Below 4 the mole is being fed; at 4 or more the feeding wraps up with 1_Mixture_4 and
        // the bottle resets.
        if (f_GetCollideTimerMed() < 4)
        {
            if (f_CheckCollider(coll, "Animal"))
            {
                // Only this narrow area counts as the mouth; time spent elsewhere on the animal
                // opens the mouth but does not advance the timer.
                if (f_CheckBounds(coll, mousePos, 0.45f, 0.65f, 0.85f, 0.95f))
                {
                    // Uses the same 1.33 rate and 0–4 range as the sun cream, so about 3 seconds
                    // at the mouth fill the step.
                    f_SetColliderTimerMed(f_GetCollideTimerMed() + Time.deltaTime * 1.33f);
                    if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                    {
                        f_GetTaskBar().f_UpdateCompletedTasks(Mathf.InverseLerp(0, 4, f_GetCollideTimerMed()), false);
                    }

                    // From the resting idle the mouth opens with 1_Mixture_0 then loops
                    // 1_Mixture_3; from the waiting 1_Mixture_2 loop it goes straight to
                    // 1_Mixture_3.
                    if (!f_CheckIfAnimalAnimationEquals(0, "1_Mixture_3"))
                    {
                        // The AndSingle check is used where the animation must be playing on its
                        // own, so the switch happens only once per state and is not repeated every
                        // frame.
                        if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Idle_1"))
                        {
                            f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_0", false);
                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Mixture_3", true, 0);
                        }
                        else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Mixture_2"))
                        {
                            f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_3", true);
                        }
                    }

                }
                else
                {
                    // Over the animal but away from the mouth, the mole opens up and waits in the
                    // 1_Mixture_2 loop; an ongoing 1_Mixture_3 gets 1_Mixture_2 queued after it.
                    if (f_CheckIfAnimalAnimationEquals(0, "1_Idle_1"))
                    {
                        f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_0", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Mixture_2", true, 0);
                    }
                    else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Mixture_3"))
                    {
                        // Queued after the current loop instead of set, so the drinking loop is
                        // not cut off in the middle.
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Mixture_2", true, 0);
                    }
                }

                // The bottle tilts with its own animations: "1" once, then "2" looping; this
                // starts only from its rest animation "0".
                if (f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0"))
                {
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "1", false);
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "2", true, 0);
                }

                // The extra sprite fades in at one alpha unit per second while the bottle is over
                // the animal, e.g. fully visible after about 1 second.
                if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a < 1)
                {
                    f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color
                            += new Color(0, 0, 0, Time.deltaTime);
                }
            }
            else
            {
                // Off the animal the bottle plays "3" back to rest "0", unless it is already
                // resting or returning, and the extra sprite fades out at the same rate.
                if (!f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0") && !f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "3"))
                {
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "3", false);
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "0", true, 0);
                }
                if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a > 0)
                {
                    f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color
                                -= new Color(0, 0, 0, Time.deltaTime);
                }
            }
        }
        else
        {
            // Once full, 1_Mixture_4 plays once and then idles; the guard keeps it from restarting
            // while it runs or after idle is reached.
            if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "1_Mixture_4"))
            {
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_4", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0);
            }
            // The bottle is sent back to rest and its sprite faded out in the same way as when it
            // leaves the animal.
            if (!f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0") && !f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "3"))
            {
                f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "3", false);
                f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "0", true, 0);
            }
            if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a > 0)
            {
                f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color
                         -= new Color(0, 0, 0, Time.deltaTime);
            }
        }
    } // Mixture()


    public override void f_Bandage(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {
        // The bandage advances one stage per frame where the mole is in the right waiting pose and
        // the pointer is in the area.
        if (f_CheckCollider(coll, "Animal") && f_CheckBounds(coll, mousePos, 0.55f, 0.75f, 0.85f, -1))
        {
            // Stage order is Idle_1 → Bandage_0 → Bandage_1 → Bandage_2 → Bandage_3, each stage
            // starting only from the previous stage's wait loop, so a stage cannot be skipped.
            if (f_CheckIfAnimalAnimationEquals(0, "1_Idle_1")) // Idle only
            {
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Bandage_0", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Bandage_0_wait", true, 0);
            }
            else if (f_CheckIfAnimalAnimationEquals(0, "1_Bandage_0_wait")) // wait
            {
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Bandage_1", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Bandage_1_wait", true, 0);
            }
            else if (f_CheckIfAnimalAnimationEquals(0, "1_Bandage_1_wait")) // wait
            {
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Bandage_2", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Bandage_2_wait", true, 0);
            }
            else if (f_CheckIfAnimalAnimationEquals(0, "1_Bandage_2_wait")) // wait
            {
                // The last stage goes to 1_Idle_2 instead of a wait loop and reports the step as
                // fully done, but only if the count still equals tasksCompl, so it is reported
                // once.
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Bandage_3", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0);
                // The true argument is passed only for full completion here, unlike the fractional
                // updates from the timer-based handlers.
                if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                    f_GetTaskBar().f_UpdateCompletedTasks(1.0f, true);
            }
        }
        else
        {
            // When the pointer leaves mid-stage, the stage that has been started still gets its
            // wait loop queued, so it can be resumed from there on the next pass.
            if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Bandage_0")) // single only
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Bandage_0_wait", true, 0);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Bandage_1")) // single only
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Bandage_1_wait", true, 0);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Bandage_2")) // single only
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Bandage_2_wait", true, 0);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Bandage_3")) // single only
            {
                // A final stage finished away from the area still completes the step, under the
                // same count check as inside the area.
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0); // Don't play sound
                if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                    f_GetTaskBar().f_UpdateCompletedTasks(1.0f, true);
            }
        }
    } // Bandage()

    /// <summary>
    /// animal 动画事件
    /// </summary>
    /// <param name="trackEntry"></param>
    /// <param name="e"></param>
    public override void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        // Voice over state = true
        if (f_GetPlayVoiceState() == true)
        {
            // completeItem
            if (e.Data.name == "completeItem")
            {
                // Spine events are handled only while the voice state is on; the completeItem
                // event on 0_Drink completes the water step, and only while fewer than 3 tasks are
                // done, so it does not count again later.
                if (trackEntry.Animation.name == "0_Drink" && C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                    f_GetTaskBar().f_UpdateCompletedTasks(1.0f, true);
            }

            // animal 动画名称，以及所需声音名称
            else if (e.Data.name == "ouch") { C_Audio.f_PlayVC("ouch", f_GetAnimalType(), false); }
            else if (e.Data.name == "taste") { C_Audio.f_PlayVC("taste", f_GetAnimalType(), false); }
            else if (e.Data.name == "mixtureHappy") { C_Audio.f_PlayVC("mixtureHappy", f_GetAnimalType(), false); }
            else if (e.Data.name == "eat") { C_Audio.f_PlayVC("eat", f_GetAnimalType(), false); }
            else if (e.Data.name == "mixtureTaste") { C_Audio.f_PlayVC("mixtureTaste", f_GetAnimalType(), false); }
            else if (e.Data.name == "cry") { C_Audio.f_PlayVC("cry", f_GetAnimalType(), false); }
            else if (e.Data.name == "bye") { C_Audio.f_PlayVC("bye", f_GetAnimalType(), false); }
            else if (e.Data.name == "drinkMixture") { C_Audio.f_PlayVC("drinkMixture", f_GetAnimalType(), false); }
            else if (e.Data.name == "bandageHappy") { C_Audio.f_PlayVC("bandageHappy", f_GetAnimalType(), false); }
            else if (e.Data.name == "salveHappy") { C_Audio.f_PlayVC("salveHappy", f_GetAnimalType(), false); }
            else if (e.Data.name == "сryLump") { C_Audio.f_PlayVC("сryLump", f_GetAnimalType(), false); }

            // 必须要播放的声音，不受静音控制
            else if (e.Data.name == "drinkWater") { C_Audio.f_PlayVC("drinkWater", f_GetAnimalType(), true); }
            else if (e.Data.name == "sighDeep") { C_Audio.f_PlayVC("sighDeep", f_GetAnimalType(), true); }
            else if (e.Data.name == "highTemperature") { C_Audio.f_PlayVC("highTemperature", f_GetAnimalType(), true); }

            // 动画中出现的其他声音
            else if (e.Data.name == "compress") { C_Audio.f_PlayFX("compress"); }
        }
    } // OnEvent()

    /// <summary>
    /// Start and interrupt callbacks are left empty; the mole reacts only to events and to
    /// completed animations.
    /// </summary>
    public override void StateOnStart(Spine.TrackEntry trackEntry) { }
    public override void StateOnInterrupt(Spine.TrackEntry trackEntry) { }
    /// <summary>
    /// Called whenever an animation on the mole's skeleton finishes; only the end of the sun cream
    /// sequence needs follow-up.
    /// </summary>
    public override void StateOnComplete(Spine.TrackEntry trackEntry)
    {
        // This is the animation started by f_SunCream and f_ReleaseItem once the timer reaches 4,
        // and the release code waits on it.
        if (trackEntry.Animation.name == "0_Suncream_3")
        {
            // Switching to 0_Idle_3 is what lets later release calls take their null-track branch
            // instead of restarting Suncream_3.
            f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Idle_3", true); // Make mole /w salve to idle
            foreach (MeshRenderer meshRend in f_GetSalveMeshRenderers())
            {
                meshRend.gameObject.SetActive(false);
            }
            // The salve meshes are switched off and the skin reset after the animation, so the
            // mole is left without the cream.
            f_GetAnimalSkeletonAnimation().skeleton.SetSkin("Empty"); // make mole skin which /w salve to empty skin
        }
    }
}
