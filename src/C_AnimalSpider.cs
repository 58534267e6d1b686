/*
 * Drives how the spider patient reacts to medicine-chest items being picked, dragged and released,
 * with the reaction chosen by the spider's mission type (0 or 1) and by which item/step pair
 * f_CheckPair matches. Dragging the bandage over the spider steps through a four-stage Spine
 * bandage sequence on track 0. Each stage needs its own drag over the animal collider, inside
 * bounds chosen per mission, and the last stage can advance the task bar. Releasing a treatment
 * item plays a one-shot animation followed by a looping idle, and passes the resulting TrackEntry
 * to f_ReturnItemToStartMed. Spine events raised by those animations are turned into voice clips
 * while voice playback is on.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class C_AnimalSpider : C_AnimalVetOffice
{
    /// <summary>
    /// Bounds arrays indexed by storyType in f_Bandage, which is called with 0 or 1, so each array
    /// needs at least two entries. With fewer, a bandage drag in mission 1 throws
    /// IndexOutOfRangeException.
    /// </summary>
    [SerializeField] private float[] mm_colliderBounds_minX;
    [SerializeField] private float[] mm_colliderBounds_maxX;
    [SerializeField] private float[] mm_colliderBounds_minY;
    [SerializeField] private float[] mm_colliderBounds_maxY;

    /// <summary>
    /// On pick-up in mission 0, swaps a pillow for a different variant depending on which step it
    /// belongs to; mission 1 and any other mission value leave the picked item unchanged.
    /// </summary>
    public override void f_PickItem()
    {
        // Only mission types 0 and 1 have cases; any other value matches no case, so nothing
        // happens.
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Spider))
        {
            case 0:
                {
                    // Pillow steps 0, 1 and 2 all map to variant 0, and only step 3 maps to
                    // variant 1. Pairs that match neither test are left as picked.
                    if(f_CheckPair(C_Enums.Item.Pillow, 0) || f_CheckPair(C_Enums.Item.Pillow, 1) || f_CheckPair(C_Enums.Item.Pillow, 2))
                    {
                        f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_ReplaceItem(C_Enums.Item.Pillow, 0);
                    }
                    else if(f_CheckPair(C_Enums.Item.Pillow, 3))
                    {
                        f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_ReplaceItem(C_Enums.Item.Pillow, 1);
                    }
                    break;
                }
            case 1:
                {
                    break;
                }
        }
    }


    /// <summary>
    /// Runs while an item is being dragged. A bandage goes to f_Bandage with storyType equal to the
    /// mission number and tasksCompl 1. The other listed pairs get the default instrument handling.
    /// A pair that is not listed for the current mission gets no drag handling at all.
    /// </summary>
    public override void f_CarryingItem(Collider2D coll, Vector3 mousePosition)
    {
        switch(C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Spider))
        {
            case 0:
                {
                    if(f_CheckPair(C_Enums.Item.Bandage, 0))
                    {
                        // storyType 0 selects index 0 of every bounds array and the "0_" prefix on
                        // every bandage animation name.
                        f_Bandage(0, coll, mousePosition, 1);
                    }
                    else if(f_CheckPair(C_Enums.Item.Tonometer, 1) || f_CheckPair(C_Enums.Item.Pillow, 2) || f_CheckPair(C_Enums.Item.Pillow, 3) || f_CheckPair(C_Enums.Item.Fly, 4))
                    {
                        f_DefaultInstrument(coll, mousePosition);
                    }
                    break;
                }
            case 1:
                {
                    if(f_CheckPair(C_Enums.Item.Bandage, 1))
                    {
                        f_Bandage(1, coll, mousePosition, 1);
                    }
                    else if(f_CheckPair(C_Enums.Item.Compress, 0) || f_CheckPair(C_Enums.Item.Tonometer, 2) || f_CheckPair(C_Enums.Item.Candy, 3))
                    {
                        f_DefaultInstrument(coll, mousePosition);
                    }
                    break;
                }
        }
    }


    /// <summary>
    /// Chooses the outcome of a drop. For a bandage, the flags passed on depend only on whether the
    /// task bar shows exactly two completed tasks, and the same test is repeated whether or not the
    /// drop hit a collider. For other treatments, each drop on a collider plays a one-shot
    /// animation on track 0 and queues a looping idle after it. The TrackEntry and a per-item
    /// number (1, 0.5f or -1) are then passed to f_ReturnItemToStartMed.
    /// </summary>
    public override void f_ReleaseItem(bool isWithCollider)
    {
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Spider))
        {
            case 0:
                {
                    if(isWithCollider)
                    {
                        if(f_CheckPair(C_Enums.Item.Bandage, 0))
                        {
                            // Two completed tasks is the count f_Bandage reaches by raising the
                            // count from 1 to 2 when the last bandage stage plays. A bandage
                            // released before that takes the all-false call.
                            if(C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                            {
                                f_ReturnItemToStartMed(true, null, true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                            {
                                f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                        }
                        else if(f_CheckPair(C_Enums.Item.Tonometer, 1))
                        {
                            // SetAnimation replaces whatever is playing on track 0 at once.
                            // AddAnimation with delay 0 queues the idle to start when this
                            // one-shot ends, so the spider does not freeze on its last frame.
                            TrackEntry thisTrackEntry = f_GetAnimalSkeletonAnimation().AnimationState.SetAnimation(0, "0_Tonometer", false);
                            f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, "0_Idle_2", true, 0);
                            f_ReturnItemToStartMed(true, thisTrackEntry, true, 1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else if(f_CheckPair(C_Enums.Item.Pillow, 2))
                        {
                            TrackEntry thisTrackEntry = f_GetAnimalSkeletonAnimation().AnimationState.SetAnimation(0, "0_Pill_0", false);
                            f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, "0_Idle_3", true, 0);
                            f_ReturnItemToStartMed(true, thisTrackEntry, true, 0.5f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else if(f_CheckPair(C_Enums.Item.Pillow, 3))
                        {
                            TrackEntry thisTrackEntry = f_GetAnimalSkeletonAnimation().AnimationState.SetAnimation(0, "0_Pill_1", false);
                            f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, "0_Idle_4", true, 0);
                            f_ReturnItemToStartMed(true, thisTrackEntry, true, 1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else if(f_CheckPair(C_Enums.Item.Fly, 4))
                        {
                            // The fly object is hidden before the eat animation starts, and the
                            // call below passes true as its fifth argument. Candy in mission 1 is
                            // the only other case that does so.
                            f_GetTempObjectMed().f_SetActive(false);
                            TrackEntry thisTrackEntry = f_GetAnimalSkeletonAnimation().AnimationState.SetAnimation(0, "0_Eat", false);
                            f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, "0_Idle_3", true, 0);
                            f_ReturnItemToStartMed(true, thisTrackEntry, true, -1, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                    else if(f_CheckPair(C_Enums.Item.Bandage, 0))
                    {
                        if(C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                        {
                            f_ReturnItemToStartMed(true, null, true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else
                        {
                            f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                    else
                    {
                        // Reached for drops with no collider of any item except the bandage. Those
                        // items are sent back with every flag false and no TrackEntry.
                        f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    break;
                }
            case 1:
                {
                    if (isWithCollider)
                    {
                        if(f_CheckPair(C_Enums.Item.Compress, 0))
                        {
                            TrackEntry thisTrackEntry = f_GetAnimalSkeletonAnimation().AnimationState.SetAnimation(0, "1_Compress", false);
                            f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, "1_Idle_1", true, 0);
                            f_ReturnItemToStartMed(true, thisTrackEntry, true, 1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else if(f_CheckPair(C_Enums.Item.Bandage, 1))
                        {
                            if(C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                            {
                                f_ReturnItemToStartMed(true, null, true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                            {
                                f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                        }
                        else if(f_CheckPair(C_Enums.Item.Tonometer, 2))
                        {
                            TrackEntry thisTrackEntry = f_GetAnimalSkeletonAnimation().AnimationState.SetAnimation(0, "1_Tonometer", false);
                            f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, "1_Idle_2", true, 0);
                            f_ReturnItemToStartMed(true, thisTrackEntry, true, 1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else if(f_CheckPair(C_Enums.Item.Candy, 3))
                        {
                            // In mission 1, candy on the spider plays the refusal animation and
                            // then settles into the same looping "1_Idle_2" as the tonometer
                            // branch.
                            TrackEntry thisTrackEntry = f_GetAnimalSkeletonAnimation().AnimationState.SetAnimation(0, "1_Refusal", false);
                            f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, "1_Idle_2", true, 0);
                            f_ReturnItemToStartMed(true, thisTrackEntry, true, -1, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                    else if(f_CheckPair(C_Enums.Item.Bandage, 1))
                    {
                        if(C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                        {
                            f_ReturnItemToStartMed(true, null, true, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else
                        {
                            f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                    else
                    {
                        f_ReturnItemToStartMed(false, null, false, -1, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    break;
                }
        }
    }


    /// <summary>
    /// Advances the bandage sequence by one stage per qualifying call, working from the animation
    /// now on track 0. Traced for storyType 1: while "1_Idle_1" plays, a drag inside the bounds
    /// plays "1_Bandage_0" and then loops "1_Bandage_0_wait". Later drags move on to stages 1, 2
    /// and 3. After "1_Bandage_3", "1_Idle_2" is queued, and if the task bar holds exactly
    /// tasksCompl (1) tasks it is raised by one, to 2.
    /// </summary>
    public override void f_Bandage(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {
        // The drag must hit a collider that passes the "Animal" check, and the mouse position must
        // fall inside this storyType's min/max X and Y bounds.
        if(f_CheckCollider(coll, "Animal")
            && f_CheckBounds(coll, mousePos, mm_colliderBounds_minX[storyType], mm_colliderBounds_maxX[storyType], mm_colliderBounds_minY[storyType], mm_colliderBounds_maxY[storyType]))
        {
            // Each stage is matched only against the idle or the looping wait animation. A drag
            // made while a one-shot stage is still playing matches no branch and does nothing, so
            // stages cannot be skipped.
            if(f_CheckIfAnimalAnimationEquals(0, storyType + "_Idle_1"))
            {
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().AnimationState.SetAnimation(0, storyType + "_Bandage_0", false);
                f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, storyType + "_Bandage_0_wait", true, 0);
            }
            else if(f_CheckIfAnimalAnimationEquals(0, storyType + "_Bandage_0_wait"))
            {
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().AnimationState.SetAnimation(0, storyType + "_Bandage_1", false);
                f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, storyType + "_Bandage_1_wait", true, 0);
            }
            else if(f_CheckIfAnimalAnimationEquals(0, storyType + "_Bandage_1_wait"))
            {
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().AnimationState.SetAnimation(0, storyType + "_Bandage_2", false);
                f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, storyType + "_Bandage_2_wait", true, 0);
            }
            else if(f_CheckIfAnimalAnimationEquals(0, storyType + "_Bandage_2_wait"))
            {
                C_Audio.f_PlayFX("Bandage");
                f_GetAnimalSkeletonAnimation().AnimationState.SetAnimation(0, storyType + "_Bandage_3", false);
                f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, storyType + "_Idle_2", true, 0);
                // The equality guard lets the count move only once: after it reaches tasksCompl +
                // 1, later calls fail the test.
                if(f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                {
                    f_GetTaskBar().f_UpdateCompletedTasks(1, true);
                }
            }
        }
        else if(f_CheckIfAnimalAnimationEqualsAndSingle(0, storyType + "_Bandage_0"))
        {
            f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, storyType + "_Bandage_0_wait", true, 0);
        }
        else if(f_CheckIfAnimalAnimationEqualsAndSingle(0, storyType + "_Bandage_1"))
        {
            f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, storyType + "_Bandage_1_wait", true, 0);
        }
        else if(f_CheckIfAnimalAnimationEqualsAndSingle(0, storyType + "_Bandage_2"))
        {
            f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, storyType + "_Bandage_2_wait", true, 0);
        }
        else if(f_CheckIfAnimalAnimationEqualsAndSingle(0,storyType + "_Bandage_3"))
        {
            // The final stage reached along this path also completes the task, under the same
            // single-increment guard as the in-bounds path.
            f_GetAnimalSkeletonAnimation().AnimationState.AddAnimation(0, storyType + "_Idle_2", true, 0);
            if(f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
            {
                f_GetTaskBar().f_UpdateCompletedTasks(1, true);
            }
        }
    }
    #region ==================== ДЛЯ ГОЛОСА ====================
    /// <summary>
    /// Maps Spine animation event names to C_Audio calls for this animal type, but only while
    /// f_GetPlayVoiceState is true. Most events play a voice clip of the same name with false as
    /// the third argument, while "pill" and "drinkWater" pass true. "compress" plays a sound effect
    /// instead, yet is still gated by the voice state. Event names not listed are ignored.
    /// </summary>
    public override void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (f_GetPlayVoiceState())
        {
            if (e.Data.Name == "sighBandage1")
            {
                C_Audio.f_PlayVC("sighBandage1", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "sighCompress")
            {
                C_Audio.f_PlayVC("sighCompress", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "sighBandage2")
            {
                C_Audio.f_PlayVC("sighBandage2", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "afterDrink")
            {
                C_Audio.f_PlayVC("afterDrink", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "eat")
            {
                C_Audio.f_PlayVC("eat", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "refusal")
            {
                C_Audio.f_PlayVC("refusal", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "bye")
            {
                C_Audio.f_PlayVC("bye", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "happy1")
            {
                C_Audio.f_PlayVC("happy1", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "happy2")
            {
                C_Audio.f_PlayVC("happy2", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "happyAndHurt")
            {
                C_Audio.f_PlayVC("happyAndHurt", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "taste")
            {
                C_Audio.f_PlayVC("taste", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "tonometer1")
            {
                C_Audio.f_PlayVC("tonometer1", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "tonometer2")
            {
                C_Audio.f_PlayVC("tonometer2", f_GetAnimalType(), false);
            }
            else if (e.Data.Name == "pill")
            {
                C_Audio.f_PlayVC("pill", f_GetAnimalType(), true);
            }
            else if (e.Data.Name == "drinkWater")
            {
                C_Audio.f_PlayVC("drinkWater", f_GetAnimalType(), true);
            }
            else if (e.Data.Name == "compress")
            {
                C_Audio.f_PlayFX("compress");
            }
        }
    }


    /// <summary>
    /// The body is empty and does not call the base method, so start callbacks for this spider do
    /// nothing.
    /// </summary>
    public override void StateOnStart(TrackEntry trackEntry)
    {
    }


    /// <summary>
    /// The body is empty and does not call the base method, so interrupt callbacks are ignored
    /// here.
    /// </summary>
    public override void StateOnInterrupt(TrackEntry trackEntry)
    {
    }


    /// <summary>
    /// The body is empty and does not call the base method, so completion callbacks are ignored.
    /// Follow-up idles are queued with AddAnimation instead.
    /// </summary>
    public override void StateOnComplete(TrackEntry trackEntry)
    {
    }
    #endregion
}
