/*
 * Drives the Owl's treatment scenes through three overridden phases (picking a tool, carrying it
 * over the patient and releasing it) and through Spine animation events. Each phase reads the
 * Owl's mission type, checks which tool and step are active, and moves the skeleton on track 0
 * with SetAnimation followed by a queued loop. The name of the current animation therefore acts as
 * the state that later calls test. Task progress lives in the TasksBar: steps compare its
 * completed count with fixed values before updating it, either in the tool handlers or from
 * "completeItem" events in OnEvent. Tools go back to the chest through f_ReturnItemToStartMed,
 * which receives either null or the track entry of the reaction animation.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

/// <summary>
/// Owl patient for the vet office. Every handler branches on the Owl's mission type:
/// story 0 runs bandage, stethoscope, pills and snail, story 1 runs cotton, syringes, needle and
/// thermometer. Each tool is identified by an item plus its step index through f_CheckPair.
/// </summary>
public class C_AnimalOwl : C_AnimalVetOffice
{
    /// <summary>
    /// On pickup, story 0 only swaps the chest item variant for the pillow steps, and story 1 only
    /// starts the cotton reaction; every other tool and step does nothing here.
    /// </summary>
    public override void f_PickItem()
    {
        // Mission types 0 and 1 use entirely different tool sets; any other value falls through
        // the switch and nothing happens.
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Owl))
        {
            case 0:
                // Pillow steps 0 to 2 replace the item with variant 0 and step 3 with variant 1,
                // so the last pillow step gets a different variant from the earlier ones.
                if (f_CheckPair(C_Enums.Item.Pillow, 0) || f_CheckPair(C_Enums.Item.Pillow, 1) || f_CheckPair(C_Enums.Item.Pillow, 2))
                    f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_ReplaceItem(C_Enums.Item.Pillow, 0);
                else if (f_CheckPair(C_Enums.Item.Pillow, 3))
                    f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_ReplaceItem(C_Enums.Item.Pillow, 1);
                break;

            case 1:
                // The cotton reaction starts only when the Owl is in 1_Idle_0 under the Single
                // check; 1_Cotton_0 plays once and 1_Cotton_0_wait is queued to loop after it,
                // which is one of the states f_Cotton tests first.
                if (f_CheckPair(C_Enums.Item.Cotton, 0) && f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Idle_0"))
                {
                    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Cotton_0", false);
                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Cotton_0_wait", true, 0);
                }
            break;
        }
    }

    /// <summary>
    /// While a tool is carried, only the staged tools get their own handler; the other steps use
    /// the default instrument handling.
    /// </summary>
    public override void f_CarryingItem(Collider2D coll, Vector3 mousePosition)
    {
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Owl))
        {
            case 0:
                // The bandage passes tasksCompl 1, so it can credit its task only while the bar
                // shows exactly one finished task.
                if (f_CheckPair(C_Enums.Item.Bandage,0))
                    f_Bandage(0, coll, mousePosition, 1);
                else if (f_CheckPair(C_Enums.Item.Stethoscope,1) || f_CheckPair(C_Enums.Item.Pillow,2) ||
                    f_CheckPair(C_Enums.Item.Pillow, 3) || f_CheckPair(C_Enums.Item.Snail,4))
                    f_DefaultInstrument(coll, mousePosition);
            break;

            case 1:
                // Cotton is given tasksCompl 0, making it the first task of story 1; the needle
                // passes 2, but f_Needle does not read it and its task is credited from the
                // 1_Needle_4 event in OnEvent instead.
                if (f_CheckPair(C_Enums.Item.Cotton, 0))
                    f_Cotton(1, coll, mousePosition, 0);
                else if (f_CheckPair(C_Enums.Item.Needle, 3))
                    f_Needle(1, coll, mousePosition, 2);
                else if (f_CheckPair(C_Enums.Item.Syringe, 1) || f_CheckPair(C_Enums.Item.Syringe, 2) || f_CheckPair(C_Enums.Item.Thermometer, 4))
                    f_DefaultInstrument(coll, mousePosition);
            break;
        }        
    }

    /// <summary>
    /// On release, a collider hit makes each single-shot tool replace track 0 with its reaction,
    /// queue an idle loop, and hand the reaction's TrackEntry to f_ReturnItemToStartMed. The staged
    /// tools (bandage, cotton, needle) instead decide from the completed-task count and the current
    /// animation, on a hit and on a miss alike.
    /// </summary>
    public override void f_ReleaseItem(bool isWithCollider)
    {
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Owl))
        {
            case 0:
                if (isWithCollider)
                {
                    if (f_CheckPair(C_Enums.Item.Bandage,0))
                    {
                        // A count of 2 is one above the tasksCompl of 1 that f_Bandage tests
                        // before updating, and it selects the return with true flags; other counts
                        // return the bandage with false flags.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                            f_ReturnItemToStartMed(true, null, true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        else
                            f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Stethoscope, 1))
                    {
                        // The stethoscope reaction's TrackEntry is kept for the return call, and
                        // 0_Idle_3 is queued to loop after it.
                        TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Stethoscope", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0);
                        f_ReturnItemToStartMed(true, track, true, 1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Pillow, 2))
                    {
                        TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Pill_0", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_4", true, 0);
                        // The two pill steps differ in their reaction clip and in the numeric
                        // argument (0.5 here, -1 for step 3); both queue 0_Idle_4.
                        f_ReturnItemToStartMed(true, track, true, 0.5f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Pillow, 3))
                    {
                        // This step does not update the task bar itself; the completeItem event
                        // fired by 0_Pill_1 does so in OnEvent while fewer than four tasks are
                        // done.
                        TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Pill_1", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_4", true, 0);
                        f_ReturnItemToStartMed(true, track, true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Snail, 4))
                    {
                        // The snail is hidden before the eating reaction starts. This final
                        // story-0 step and the final story-1 thermometer step are the two that
                        // pass true as the fifth argument.
                        f_GetTempObjectMed().f_SetActive(false);
                        TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Eat", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_4", true, 0);
                        f_ReturnItemToStartMed(true, track, true, -1, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                }
                else
                {
                    // On a miss the bandage follows the same count rule as on a hit, since
                    // f_Bandage can credit its task while the pointer is off the target.
                    if (f_CheckPair(C_Enums.Item.Bandage, 0))
                    {
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                            f_ReturnItemToStartMed(true, null, true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        else
                            f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else
                        f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                }
            break;

            case 1:
                if (isWithCollider)
                {
                    if (f_CheckPair(C_Enums.Item.Cotton, 0))
                    {
                        // Count 1 is one above the tasksCompl of 0 that f_Cotton tests; counts
                        // below 1 take the second branch.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 1)
                        {
                            // While 1_Cotton_2 is the current animation, its live entry from
                            // GetCurrent(0) is passed in place of null.
                            if (f_CheckIfAnimalAnimationEquals(0, "1_Cotton_2"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(true, null, true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }

                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 1)
                        {
                            // f_Cotton credits the task in 1_Cotton_2. While that clip plays, the
                            // cotton returns with true flags and that entry even below count 1;
                            // otherwise every flag is false.
                            if (f_CheckIfAnimalAnimationEquals(0, "1_Cotton_2"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                    else if (f_CheckPair(C_Enums.Item.Syringe, 1))
                    {
                        // The two syringe steps play 1_Syringe_0 and 1_Syringe_1 and queue
                        // 1_Idle_1, the animation f_Needle requires before its first stage; they
                        // differ only in the numeric argument, 0.5 and 1.
                        TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Syringe_0", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0);
                        f_ReturnItemToStartMed(true, track, true, 0.5f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Syringe, 2))
                    {
                        TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Syringe_1", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0);
                        f_ReturnItemToStartMed(true, track, true, 1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Needle, 3))
                    {
                        // The needle mirrors the cotton logic with count 3 and clip 1_Needle_4; 3
                        // is the count at which OnEvent stops crediting this clip, since it
                        // updates only below 3.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "1_Needle_4"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(true, null, true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }

                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                        {
                            // Below count 3, a 1_Needle_4 that is still playing still returns with
                            // true flags and its entry; otherwise the needle goes back with false
                            // flags.
                            if (f_CheckIfAnimalAnimationEquals(0, "1_Needle_4"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                    else if (f_CheckPair(C_Enums.Item.Thermometer, 4))
                    {
                        // The thermometer is the last story-1 step; its completeItem event credits
                        // the bar in OnEvent while fewer than four tasks are done.
                        TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Thermometer", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0);
                        f_ReturnItemToStartMed(true, track, true, -1, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                }
                else
                {
                    // Off-target releases repeat the cotton and needle rules, because both tools
                    // can reach their final stage while the pointer is away from the Owl; every
                    // other tool returns with false flags.
                    if (f_CheckPair(C_Enums.Item.Cotton, 0))
                    {
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 1)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "1_Cotton_2"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(true, null, true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }

                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 1)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "1_Cotton_2"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }

                    else if (f_CheckPair(C_Enums.Item.Needle, 3))
                    {
                        // This is the same count-3 rule as on a hit: a 1_Needle_4 that is still
                        // playing is handed over with its live entry.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "1_Needle_4"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(true, null, true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }

                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "1_Needle_4"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }

                    else
                        f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                }
            break;
        }
    }

    /// <summary>
    /// Advances the bandage one stage per qualifying call, with each 0_Bandage_N_wait loop as the
    /// stage marker. For example, from 0_Bandage_2_wait a hit plays 0_Bandage_3 and queues
    /// 0_Bandage_3_wait; the next hit plays 0_Bandage_4 and queues 0_Idle_2. storyType is not read.
    /// </summary>
    public override void f_Bandage(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {
        // Both the Animal collider check and the bounds test must pass; otherwise the else branch
        // only queues loops and never starts a new stage.
        if (f_CheckCollider(coll, "Animal") && f_CheckBounds(coll, mousePos, 0.25f, 0.75f, -1, 0.55f))
        {
            // Stage 0 starts silently from 0_Idle_0; each later stage plays the Bandage effect.
            if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Idle_0"))
            {
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Bandage_0", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Bandage_0_wait", true, 0);
            }
            else if (f_CheckIfAnimalAnimationEquals(0, "0_Bandage_0_wait"))
            {
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Bandage_1", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Bandage_1_wait", true, 0);
            }
            else if (f_CheckIfAnimalAnimationEquals(0, "0_Bandage_1_wait"))
            {
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Bandage_2", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Bandage_2_wait", true, 0);
            }
            else if (f_CheckIfAnimalAnimationEquals(0, "0_Bandage_2_wait"))
            {
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Bandage_3", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Bandage_3_wait", true, 0);
            }
            else if (f_CheckIfAnimalAnimationEquals(0, "0_Bandage_3_wait"))
            {
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Bandage_4", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0);

                // Completion is guarded by the count equalling tasksCompl, and the same guarded
                // call sits in the else branch, so the task can be credited whether 0_Bandage_4 is
                // reached on or off the target.
                if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                    f_GetTaskBar().f_UpdateCompletedTasks(1, true);
            }
        }
        else
        {
            // Off the target, a stage clip matched by the Single check gets its own wait loop
            // queued behind it, so the next hit resumes from that stage; the final clip queues
            // 0_Idle_2 instead.
            if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Bandage_0"))
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Bandage_0_wait", true, 0);

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Bandage_1"))
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Bandage_1_wait", true, 0);

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Bandage_2"))
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Bandage_2_wait", true, 0);

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Bandage_3"))
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Bandage_3_wait", true, 0);

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Bandage_4"))
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0);

                if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                    f_GetTaskBar().f_UpdateCompletedTasks(1, true);
            }
        }
    }

    /// <summary>
    /// Two-stage rubbing. On a hit, 1_Cotton_0 (started at pickup) or its wait loop moves to
    /// 1_Cotton_1, and 1_Cotton_1_wait moves to 1_Cotton_2. That last stage queues 1_Idle_1 and
    /// credits the task when the count equals tasksCompl, which is 0 from f_CarryingItem.
    /// </summary>
    public override void f_Cotton(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {
        if (f_CheckCollider(coll, "Animal") && f_CheckBounds(coll, mousePos, 0.65f, -1, 0.25f, 0.6f))
        {
            // The cotton sound uses the shared medicine audio source. It starts only if that
            // source is idle and the count still equals tasksCompl, so repeated calls do not
            // restart it, and it is no longer started once the count differs.
            if (!f_GetAudioSourceMed().isPlaying && f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
            {
                f_GetAudioSourceMed().clip = C_Audio.f_GetFXAudioClip("Cotton");
                f_GetAudioSourceMed().Play();
            }

            // Either the pickup clip under the Single check or its wait loop advances to stage 1,
            // so a hit during either one counts.
            if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Cotton_0") || f_CheckIfAnimalAnimationEquals(0, "1_Cotton_0_wait"))
            {
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Cotton_1", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Cotton_1_wait", true, 0);
            }

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Cotton_1_wait"))
            {
                // 1_Idle_1 queued here is the state f_Needle looks for to begin the needle
                // sequence.
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Cotton_2", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0);

                if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                    f_GetTaskBar().f_UpdateCompletedTasks(1, true);
            }
        }
        else
        {
            // Off the target, unfinished stages get their wait loop queued, and 1_Cotton_2 also
            // credits the task, so finishing away from the Owl still counts.
            if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Cotton_0"))
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Cotton_0_wait", true, 0);

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Cotton_1"))
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Cotton_1_wait", true, 0);

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Cotton_2"))
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0);

                if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                    f_GetTaskBar().f_UpdateCompletedTasks(1, true);
            }
        }
    }

    /// <summary>
    /// A four-prick sequence that starts from 1_Idle_1. The first hit plays 1_Needle_0; each later
    /// hit from a wait loop plays the next clip with the Needle effect, ending with 1_Needle_4 and
    /// a queued 1_Idle_2. It never touches the task bar, and storyType and tasksCompl are unused.
    /// </summary>
    public override void f_Needle(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {
        // Uses the same collider and bounds values as f_Cotton.
        if (f_CheckCollider(coll, "Animal") && f_CheckBounds(coll, mousePos, 0.65f, -1, 0.25f, 0.6f))
        {
            // The start test uses the plain equality check, while the later stages use the Single
            // variant.
            if (f_CheckIfAnimalAnimationEquals(0, "1_Idle_1"))
            {
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Needle_0", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Needle_0_wait", true, 0);
            }
                
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Needle_0_wait"))
            {
                C_Audio.f_PlayFX("Needle");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Needle_1", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Needle_1_wait", true, 0);
            }
                
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Needle_1_wait"))
            {
                C_Audio.f_PlayFX("Needle");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Needle_2", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Needle_2_wait", true, 0);
            }

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Needle_2_wait"))
            {
                C_Audio.f_PlayFX("Needle");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Needle_3", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Needle_3_wait", true, 0);
            }

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Needle_3_wait"))
            {
                C_Audio.f_PlayFX("Needle");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Needle_4", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0);
            }
        }
        else
        {
            // Off the target, each stage clip gets its wait loop queued and 1_Needle_4 gets
            // 1_Idle_2; no task update happens here.
            if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Needle_0"))
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Needle_0_wait", true, 0);

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Needle_1"))
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Needle_1_wait", true, 0);

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Needle_2"))
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Needle_2_wait", true, 0);

            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Needle_3"))
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Needle_3_wait", true, 0);
            
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Needle_4"))
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0);
        }
    }

    /// <summary>
    /// Handles Spine events raised by the Owl's animations, matching on the event and animation
    /// names as strings.
    /// </summary>
    public override void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        // Nothing below runs unless f_GetPlayVoiceState is true, so this flag blocks the
        // completeItem task credits as well as voice playback.
        if (f_GetPlayVoiceState())
        {
            // Each clip has its own threshold. 1_Thermometer and 0_Pill_1 credit a task while
            // fewer than 4 are done, and 1_Needle_4 while fewer than 3. For example, a needle
            // event at count 2 updates the bar, but one arriving at count 3 or more does nothing.
            if (e.Data.name == "completeItem")
            {
                // Each voice event below plays a voice clip of the same name for this animal type.
                // pill and drinkWater pass true as the last argument, syringe is played as a sound
                // effect, and unknown event names are ignored.
                if (trackEntry.Animation.name == "1_Thermometer")
                {
                    if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 4)
                        f_GetTaskBar().f_UpdateCompletedTasks(1, true);
                }
                else if (trackEntry.Animation.name == "1_Needle_4")
                {
                    if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                        f_GetTaskBar().f_UpdateCompletedTasks(1, true);
                }
                else if (trackEntry.Animation.name == "0_Pill_1")
                {
                    if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 4)
                        f_GetTaskBar().f_UpdateCompletedTasks(1, true);
                }
            }

            else if (e.Data.name == "bandage1")
                C_Audio.f_PlayVC("bandage1", f_GetAnimalType(), false);

            else if (e.Data.name == "bandage2")
                C_Audio.f_PlayVC("bandage2", f_GetAnimalType(), false);

            else if (e.Data.name == "ouch")
                C_Audio.f_PlayVC("ouch", f_GetAnimalType(), false);

            else if (e.Data.name == "fright")
                C_Audio.f_PlayVC("fright", f_GetAnimalType(), false);

            else if (e.Data.name == "sigh1")
                C_Audio.f_PlayVC("sigh1", f_GetAnimalType(), false);

            else if (e.Data.name == "sigh2")
                C_Audio.f_PlayVC("sigh2", f_GetAnimalType(), false);

            else if (e.Data.name == "taste")
                C_Audio.f_PlayVC("taste", f_GetAnimalType(), false);

            else if (e.Data.name == "wings")
                C_Audio.f_PlayVC("wings", f_GetAnimalType(), false);

            else if (e.Data.name == "tryFly")
                C_Audio.f_PlayVC("tryFly", f_GetAnimalType(), false);

            else if (e.Data.name == "hurt")
                C_Audio.f_PlayVC("hurt", f_GetAnimalType(), false);

            else if (e.Data.name == "scanner")
                C_Audio.f_PlayVC("scanner", f_GetAnimalType(), false);

            else if (e.Data.name == "eat")
                C_Audio.f_PlayVC("eat", f_GetAnimalType(), false);

            else if (e.Data.name == "lookHappy")
                C_Audio.f_PlayVC("lookHappy", f_GetAnimalType(), false);

            else if (e.Data.name == "fly")
                C_Audio.f_PlayVC("fly", f_GetAnimalType(), false);

            else if (e.Data.name == "stethoscope")
                C_Audio.f_PlayVC("stethoscope", f_GetAnimalType(), false);

            else if (e.Data.name == "idle1")
                C_Audio.f_PlayVC("idle1", f_GetAnimalType(), false);

            else if (e.Data.name == "idle2")
                C_Audio.f_PlayVC("idle2", f_GetAnimalType(), false);

            else if (e.Data.name == "goodTemperature")
                C_Audio.f_PlayVC("goodTemperature", f_GetAnimalType(), false);

            else if (e.Data.name == "ouchTemperature")
                C_Audio.f_PlayVC("ouchTemperature", f_GetAnimalType(), false);

            else if (e.Data.name == "flap1")
                C_Audio.f_PlayVC("flap1", f_GetAnimalType(), false);

            else if (e.Data.name == "flap2")
                C_Audio.f_PlayVC("flap2", f_GetAnimalType(), false);

            else if (e.Data.name == "pill")
                C_Audio.f_PlayVC("pill", f_GetAnimalType(), true);

            else if (e.Data.name == "drinkWater")
                C_Audio.f_PlayVC("drinkWater", f_GetAnimalType(), true);

            else if (e.Data.name == "syringe")
                C_Audio.f_PlayFX("syringe");
        }
    }

    /// <summary>
    /// All three track callbacks are empty and call no base method, so no start, interrupt or
    /// complete handling runs for the Owl at this level.
    /// </summary>
    public override void StateOnStart(TrackEntry trackEntry)
    {
        
    }

    public override void StateOnInterrupt(TrackEntry trackEntry)
    {
       
    }

    public override void StateOnComplete(TrackEntry trackEntry)
    {
        
    }
}
