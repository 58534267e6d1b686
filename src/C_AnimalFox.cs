/*
 * Runs the fox patient in the vet office: drag-and-drop handlers, which the derived class receives
 * as overrides, read the fox's mission type (0 or 1) and check which medicine-chest item is held
 * against which number before acting. Picking an item prepares it, carrying it drives either a
 * held-mixture routine or the default instrument logic, and releasing it plays the fox's Spine
 * reaction and sends the item back to its start. Mixture progress comes from a collide timer that
 * fills while the bottle stays over the fox and feeds the task bar. Spine animation events then
 * trigger voice clips and certain task completions.
 */
using UnityEngine;
using Spine;


/// <summary>
/// Mission types other than 0 and 1 fall through every switch below, so the fox then ignores pick,
/// carry and release.
/// </summary>
public class C_AnimalFox : C_AnimalVetOffice
{
    /// <summary>
    /// Indexed by story type (the mission type, 0 or 1), so it needs an entry for each. The value
    /// is appended to the idle animation name the fox must be in for a mixture feeding to begin;
    /// for example, story 1 with value 1 gives "1_Idle_1".
    /// </summary>
    [SerializeField] int[] mm_MixtureIdleStart;

    /// <summary>
    /// Indexed by story type like the start array. It gives the idle that loops once the mixture is
    /// finished, built as storyType + "_Idle_" + value.
    /// </summary>
    [SerializeField] int[] mm_MixtureIdleEnd;


    /// <summary>
    /// Runs when an item is picked up. It only prepares the item, or starts a hands pose on the
    /// fox; any result of the treatment comes later in carry and release.
    /// </summary>
    public override void f_PickItem()
    {
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Fox))
        {
            case 0:
                // Napkins checked against 0 or 1 swap in their replacement; the mixture, checked
                // against -1, gets its extra object switched on, which f_Mixture later fades in
                // and out.
                if (f_CheckPair(C_Enums.Item.Napkins, 0) || f_CheckPair(C_Enums.Item.Napkins, 1)) 
                    f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_ReplaceItem(C_Enums.Item.Napkins);

                else if (f_CheckPair(C_Enums.Item.Mixture, -1))
                    f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_SetAdditionalObject(C_Enums.Item.Mixture, true);
                break;

            case 1:
                // In story 1 the mixture check also uses -1, while carry and release check it
                // against 0.
                if (f_CheckPair(C_Enums.Item.Mixture, -1))
                    f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_SetAdditionalObject(C_Enums.Item.Mixture, true);

                else if (f_CheckPair(C_Enums.Item.Water, 1))
                {
                    // Water and the apple checks each play the one-shot hand raise and then queue
                    // the looping hands pose with no delay.
                    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_0", false);
                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Hands_1", true, 0f);
                }    
                else if (f_CheckPair(C_Enums.Item.Apple, 2) || f_CheckPair(C_Enums.Item.Apple, 3) || f_CheckPair(C_Enums.Item.Apple, 4))
                {
                    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_0", false);
                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Hands_1", true, 0f);
                }
                break;
        }
    }


    /// <summary>
    /// Called repeatedly while an item is dragged. Only the listed item and number pairs react, and
    /// anything else is ignored.
    /// </summary>
    public override void f_CarryingItem(Collider2D coll, Vector3 mousePosition)
    {
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Fox))
        {
            case 0: 
                // Story 0 passes storyType 0 and tasksCompl 2, so the mixture only advances the
                // task bar while exactly two tasks are done.
                if (f_CheckPair(C_Enums.Item.Mixture, 3)) 
                    f_Mixture(0, coll, mousePosition, 2);

                else if (f_CheckPair(C_Enums.Item.Napkins, 0) || f_CheckPair(C_Enums.Item.Napkins, 1) || f_CheckPair(C_Enums.Item.Thermometer, 2) || f_CheckPair(C_Enums.Item.NasalDrops, 4))
                    f_DefaultInstrument(coll, mousePosition);
                break;

            case 1: 
                // Story 1 passes storyType 1 and tasksCompl 1 to the same mixture routine.
                if (f_CheckPair(C_Enums.Item.Mixture, 0))
                    f_Mixture(1, coll, mousePosition, 1);

                else if (f_CheckPair(C_Enums.Item.Water, 1) || f_CheckPair(C_Enums.Item.Candy, 2) || f_CheckPair(C_Enums.Item.Candy, 3) || f_CheckPair(C_Enums.Item.Candy, 4) || f_CheckPair(C_Enums.Item.Apple, 2) || f_CheckPair(C_Enums.Item.Apple, 3) || f_CheckPair(C_Enums.Item.Apple, 4))
                    f_DefaultInstrument(coll, mousePosition);
                break;
        }
    }


    /// <summary>
    /// isWithCollider tells apart a drop on a collider from a drop elsewhere. Each branch picks the
    /// fox's reaction and how the item returns to the chest.
    /// </summary>
    public override void f_ReleaseItem(bool isWithCollider)
    {
        // Holds the one-shot reaction entry so it can be handed to f_ReturnItemToStartMed.
        TrackEntry trackEntryMed;

        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Fox))
        {
            case 0:
                if (isWithCollider)
                {
                    // Napkins checked against 0 or 1 share one wipe animation, and f_GetStepMed
                    // then picks what follows.
                    if (f_CheckPair(C_Enums.Item.Napkins, 0) || f_CheckPair(C_Enums.Item.Napkins, 1))
                    {
                        trackEntryMed = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Napkins", false);

                        // Step 0 queues "0_Idle_0" with 0.5 as the fourth argument, and step 1
                        // queues "0_Idle_1" with 1. Any other step plays the wipe but never
                        // returns the item.
                        switch (f_GetStepMed())
                        {
                            case 0:
                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_0", true, 0f);
                                f_ReturnItemToStartMed(true, trackEntryMed, true, 0.5f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                break;

                            case 1:
                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0f);
                                f_ReturnItemToStartMed(true, trackEntryMed, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                break;
                        }
                    }

                    else if (f_CheckPair(C_Enums.Item.Thermometer, 2))
                    {
                        // The thermometer reading ends in the "0_Idle_2" loop, the same idle the
                        // mixture branches check for in story 0.
                        trackEntryMed = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Thermometer", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0f);
                        f_ReturnItemToStartMed(true, trackEntryMed, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    
                    else if (f_CheckPair(C_Enums.Item.Mixture, 3)) 
                    {
                        // Hides the bottle's extra object at once by setting its alpha to 0;
                        // f_Mixture raises it again on the next carry over the fox.
                        f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(C_Enums.Item.Mixture).GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 0);

                        // In story 0 three completed tasks means the mixture is done. If
                        // "Mixture_4" is still playing, its entry is passed on; otherwise null is.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "Mixture_4"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                        {
                            // Below three tasks the mixture is not finished, so the fox is set
                            // back to "0_Idle_2" through "Mixture_1". The guard skips this when it
                            // is already in either animation, so a repeated drop does not restart
                            // it.
                            if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_2") && !f_CheckIfAnimalAnimationEquals(0, "Mixture_1"))
                            {
                                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "Mixture_1", false);
                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0f);
                            }
                            f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }

                    else if (f_CheckPair(C_Enums.Item.NasalDrops, 4))
                    {
                        // The nasal drops are switched off here instead of being returned. The
                        // first drops animation runs once, then the second loops.
                        trackEntryMed = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_NasalDrops_0", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_NasalDrops_1", true, 0f);
                        // Given the one-shot drops entry.
                        f_SetTransitionPause(trackEntryMed);
                        f_GetTempObjectMed().f_SetActive(false);
                    }
                }
                else
                {
                    // A mixture drop that misses any collider is handled like a drop on one: the
                    // bottle is hidden and the fox's state is checked against the task count.
                    if (f_CheckPair(C_Enums.Item.Mixture, 3)) 
                    {
                        // Same instant alpha reset as in the collider branch.
                        f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(C_Enums.Item.Mixture).GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 0);

                        // Three completed tasks again marks the finished mixture for story 0.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "Mixture_4")) 
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());

                        }
                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                        {
                            if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_2") && !f_CheckIfAnimalAnimationEquals(0, "Mixture_1"))
                            {
                                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "Mixture_1", false);
                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0f);
                            }
                            // Differs from the collider branch only in its third argument, true
                            // here and false there.
                            f_ReturnItemToStartMed(false, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }

                    else
                        f_ReturnItemToStartMed(false, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                }
                break;

            case 1:
                if (isWithCollider)
                {
                    // Story 1 runs the same mixture release, but the finished count is 2 and the
                    // settled idle is "1_Idle_1".
                    if (f_CheckPair(C_Enums.Item.Mixture, 0)) 
                    {
                        f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(C_Enums.Item.Mixture).GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 0);

                        // Reads the track 0 animation name straight from GetCurrent(0), not
                        // through the helper the story 0 branch uses.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                        {
                            if (f_GetAnimalSkeletonAnimation().state.GetCurrent(0).animation.name == "Mixture_4")
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
                        {
                            // Below two tasks, the fox is sent back through "Mixture_1" into
                            // "1_Idle_1" unless it is already in either animation.
                            if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "Mixture_1"))
                            {
                                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "Mixture_1", false);
                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0f);
                            }
                            f_ReturnItemToStartMed(false, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }

                    else if (f_CheckPair(C_Enums.Item.Water, 1)) 
                    {
                        // Drinking queues the shared "Idle" loop before the item is returned.
                        // OnEvent can complete a task when "1_Drink" fires its event.
                        trackEntryMed = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Drink", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "Idle", true, 0f);
                        f_ReturnItemToStartMed(true, trackEntryMed, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Apple, 2))
                    {
                        // The apple branches start their eating animation, return the item with
                        // that entry, and only then queue "Idle".
                        trackEntryMed = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Eat_0", false);
                        f_ReturnItemToStartMed(true, trackEntryMed, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "Idle", true, 0f);
                    }
                    else if (f_CheckPair(C_Enums.Item.Apple, 3))
                    {
                        trackEntryMed = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Eat_1", false);
                        f_ReturnItemToStartMed(true, trackEntryMed, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "Idle", true, 0f);
                    }
                    else if (f_CheckPair(C_Enums.Item.Apple, 4))
                    {
                        // The last apple check deactivates the item before returning it, and it is
                        // the only call here whose fifth argument is true.
                        f_GetTempObjectMed().f_SetActive(false);
                        trackEntryMed = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Eat_2", false);
                        f_ReturnItemToStartMed(true, trackEntryMed, true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "Idle", true, 0f);
                    }
                    
                    else if (f_CheckPair(C_Enums.Item.Candy, 2) || f_CheckPair(C_Enums.Item.Candy, 3) || f_CheckPair(C_Enums.Item.Candy, 4))
                    {
                        // Candy at 2, 3 or 4 gets a refusal. It is returned with false as the
                        // third argument, where water and the apples pass true.
                        trackEntryMed = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Refusal", false);
                        f_ReturnItemToStartMed(true, trackEntryMed, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "Idle", true, 0f);
                    }
                }
                else
                {
                    if (f_CheckPair(C_Enums.Item.Mixture, 0)) 
                    {
                        f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(C_Enums.Item.Mixture).GetComponentInChildren<SpriteRenderer>().color = new Color(1, 1, 1, 0);

                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                        {
                            if (f_GetAnimalSkeletonAnimation().state.GetCurrent(0).animation.name == "Mixture_4")
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                                f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());

                        }
                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
                        {
                            if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "Mixture_1"))
                            {
                                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "Mixture_1", false);
                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0f);
                            }
                            f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                    else
                        f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                }
                break;
        }
    }


    /// <summary>
    /// Called every frame while the mixture is dragged. storyType picks the idle names from the two
    /// arrays, and tasksCompl is the task count at which progress is shown. The collide timer is
    /// shared with release, so it stops at 4 and then the finished branch runs.
    /// </summary>
    public override void f_Mixture(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {
        // The finish threshold is 4. At the fill rate below, that takes about 4 / 1.33, roughly 3
        // seconds over the fox.
        if (f_GetCollideTimerMed() < 4f)
        {
            if (f_CheckCollider(coll, "Animal"))
            {
                // Only a pointer inside these bounds on the fox's collider counts as feeding;
                // elsewhere on the fox the timer does not move.
                if (f_CheckBounds(coll, mousePos, 0.5f, 0.7f, 0.8f, 0.9f))
                {
                    // The fill rate is 1.33 per second, so 0.5 seconds inside the bounds adds
                    // about 0.665.
                    f_SetColliderTimerMed(f_GetCollideTimerMed() + (Time.deltaTime * 1.33f));

                    // Progress is the timer's fraction of 4; for example, a timer of 2 sends 0.5.
                    // This happens only while the completed count equals tasksCompl, so a finished
                    // task is not updated again.
                    if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                        f_GetTaskBar().f_UpdateCompletedTasks(Mathf.InverseLerp(0f, 4f, f_GetCollideTimerMed()), false);

                    // "Mixture_3" loops while feeding, so nothing is restarted once it plays.
                    if (!f_CheckIfAnimalAnimationEquals(0, "Mixture_3"))
                    {
                        // From the start idle, the fox plays "Mixture_0" once and then loops
                        // "Mixture_3". From a lone "Mixture_2" it switches straight to
                        // "Mixture_3".
                        if (f_CheckIfAnimalAnimationEqualsAndSingle(0, storyType + "_Idle_" + mm_MixtureIdleStart[storyType]))
                        {
                            f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "Mixture_0", false);
                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "Mixture_3", true, 0f);
                        }
                        else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "Mixture_2"))
                            f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "Mixture_3", true);
                    }
                }
                else
                {
                    // Over the fox but outside the bounds, the fox waits in "Mixture_2": it goes
                    // from the start idle through "Mixture_0", or "Mixture_2" is queued after a
                    // lone "Mixture_3".
                    if (f_CheckIfAnimalAnimationEquals(0, storyType + "_Idle_" + mm_MixtureIdleStart[storyType]))
                    {
                        f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "Mixture_0", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "Mixture_2", true, 0f);
                    }
                    else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "Mixture_3"))
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "Mixture_2", true, 0f);
                }

                // The bottle itself leaves its resting animation "0" through "1" into the looping
                // "2" the first time it reaches the fox.
                if (f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0")) 
                {
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "1", false);
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "2", true, 0f);
                }

                // Fades the bottle's extra object in by one unit of alpha per second. The check
                // stops the increments once alpha is at 1 or above.
                if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a < 1f)
                    f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color += new Color(0f, 0f, 0f, Time.deltaTime);  
            }
            else
            {
                // Away from the fox, the bottle plays "3" back to its rest loop "0", unless it is
                // already in either one.
                if (!f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0") && !f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "3")) 
                {
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "3", false);
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "0", true, 0f);
                }
            
                // Alpha is lowered while it is above zero.
                if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a > 0f)
                    f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color -= new Color(0f, 0f, 0f, Time.deltaTime);
            }   
        }
        else
        {
            // When finished, the fox plays "Mixture_4" once into the end idle. The guard keeps
            // later frames from restarting it while either animation is current.
            if (!f_CheckIfAnimalAnimationEquals(0, storyType + "_Idle_" + mm_MixtureIdleEnd[storyType]) && !f_CheckIfAnimalAnimationEquals(0, "Mixture_4"))
            {
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "Mixture_4", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, storyType + "_Idle_" + mm_MixtureIdleEnd[storyType], true, 0f);
            }

            // The bottle goes back to rest through "3" as it does off the fox.
            if (!f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0") && !f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "3")) 
            {
                f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "3", false);
                f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "0", true, 0f);
            }
            
            // The extra object fades out at the same rate after completion.
            if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a > 0f)
                f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color -= new Color(0f, 0f, 0f, Time.deltaTime);
        }
    }


    /// <summary>
    /// Handles Spine animation events for the fox. Nothing happens unless f_GetPlayVoiceState is
    /// true, which also blocks the task completions below.
    /// </summary>
    public override void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (f_GetPlayVoiceState()) 
        {
            // "completeItem" adds a whole task for two animations only. For "0_NasalDrops_3" the
            // count must be under 4, and for "1_Drink" under 3, so a repeated event does not go
            // past those counts.
            if (e.Data.name == "completeItem")
            {
                // Each other event name plays the voice clip of the same name for this animal
                // type. The last four pass an extra true to f_PlayVC.
                if (trackEntry.Animation.name == "0_NasalDrops_3")
                {    
                    if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 4)
                        f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
                }
                else if (trackEntry.Animation.name == "1_Drink" && C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                    f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
            }

            else if (e.Data.name == "stomachache")
                C_Audio.f_PlayVC("stomachache", f_GetAnimalType());

            else if (e.Data.name == "taste")
                C_Audio.f_PlayVC("taste", f_GetAnimalType());

            else if (e.Data.name == "snot2")
                C_Audio.f_PlayVC("snot2", f_GetAnimalType());

            else if (e.Data.name == "snot1")
                C_Audio.f_PlayVC("snot1", f_GetAnimalType());

            else if (e.Data.name == "napkin")
                C_Audio.f_PlayVC("napkin", f_GetAnimalType());

            else if (e.Data.name == "eat")
                C_Audio.f_PlayVC("eat", f_GetAnimalType());

            else if (e.Data.name == "cough")
                C_Audio.f_PlayVC("cough", f_GetAnimalType());

            else if (e.Data.name == "refusal")
                C_Audio.f_PlayVC("refusal", f_GetAnimalType());

            else if (e.Data.name == "nasalDrop")
                C_Audio.f_PlayVC("nasalDrop", f_GetAnimalType());

            else if (e.Data.name == "sigh")
                C_Audio.f_PlayVC("sigh", f_GetAnimalType());

            else if (e.Data.name == "nose")
                C_Audio.f_PlayVC("nose", f_GetAnimalType());

            else if (e.Data.name == "sneeze2")
                C_Audio.f_PlayVC("sneeze2", f_GetAnimalType());

            else if (e.Data.name == "sneeze1")
                C_Audio.f_PlayVC("sneeze1", f_GetAnimalType());

            else if (e.Data.name == "mixtureTaste")
                C_Audio.f_PlayVC("mixtureTaste", f_GetAnimalType());

            else if (e.Data.name == "happy")
                C_Audio.f_PlayVC("happy", f_GetAnimalType());

            else if (e.Data.name == "sighDeep")
                C_Audio.f_PlayVC("sighDeep", f_GetAnimalType(), true);

            else if (e.Data.name == "ouchTemperature")
                C_Audio.f_PlayVC("ouchTemperature", f_GetAnimalType(), true);

            else if (e.Data.name == "highTemperature")
                C_Audio.f_PlayVC("highTemperature", f_GetAnimalType(), true);

            else if (e.Data.name == "drinkWater")
                C_Audio.f_PlayVC("drinkWater", f_GetAnimalType(), true);
        }
    }


    /// <summary>
    /// Left empty, so start, interrupt and complete callbacks do nothing for the fox; its reactions
    /// are queued in the handlers above.
    /// </summary>
    public override void StateOnStart(TrackEntry trackEntry) {}


    /// <summary>
    /// An interrupted animation triggers nothing here.
    /// </summary>
    public override void StateOnInterrupt(TrackEntry trackEntry) {}


    /// <summary>
    /// A completed animation triggers nothing here; only named events in OnEvent have effects.
    /// </summary>
    public override void StateOnComplete(TrackEntry trackEntry) {}
}
