/*
 * Runs the bat's two treatment stories, chosen by the mission type that C_GameScenes returns for
 * the bat. Mission types other than 0 and 1 fall through every switch with no effect. The pick,
 * carry and release hooks read two pieces of shared state before acting: the name of the animation
 * on track 0 of the bat's skeleton, and the task bar's completed-task count. Carrying routes the
 * held item, matched by f_CheckPair against item and step, to a handler that steps Spine
 * animations and feeds the task bar. Release picks the follow-up animation and how
 * f_ReturnItemToStartMed sends the item back. Spine events then play voice and sound clips and
 * credit the needle and nasal-drop tasks.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;

/// <summary>
/// Every animal animation call here uses track 0, so each SetAnimation replaces what was playing
/// and each AddAnimation with delay 0 queues behind the entry just set. Branches therefore test the
/// current animation name to tell which stage the bat has reached.
/// </summary>
public class C_AnimalBat : C_AnimalVetOffice
{
    /// <summary>
    /// Prepares the bat or the chest item for the item just taken. No branch here changes the task
    /// bar.
    /// </summary>
    public override void f_PickItem()
    {
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Bat))
        {
            #region Type 0

            case 0:
                if (f_CheckPair(C_Enums.Item.Cotton, 0))
                {
                    // Cotton starts its sequence only from 0_Idle_0. From any other animation,
                    // picking cotton up changes nothing, and the bat stays in the stage it has
                    // reached.
                    if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Idle_0"))
                    {
                        // The one-shot 0_Cotton_0 plays and 0_Cotton_0_wait loops after it.
                        // f_Cotton looks for either of these two names to move on to 0_Cotton_1.
                        f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Cotton_0", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Cotton_0_wait", true, 0f);
                    }
                }
                break;
            #endregion
            #region Type 1

            case 1:
                // Napkins at step 0 or 1 swap the chest item through f_ReplaceItem. The mixture
                // instead has its additional object enabled, and f_ReleaseItem later sets that
                // object's child sprite to transparent.
                if (f_CheckPair(C_Enums.Item.Napkins, 0) || f_CheckPair(C_Enums.Item.Napkins, 1))
                    f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_ReplaceItem(C_Enums.Item.Napkins);
                else if (f_CheckPair(C_Enums.Item.Mixture, -1))
                    f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_SetAdditionalObject(C_Enums.Item.Mixture, true);
                break;
                #endregion
        }
    }
    /// <summary>
    /// Routes the held item to a handler by the first step that f_CheckPair matches. The last
    /// argument of f_Cotton and f_Mixture is the completed-task count at which they may update the
    /// task bar: cotton only while the count is 0, the mixture only while it is 2. Items with no
    /// scripted sequence while carried go to f_DefaultInstrument.
    /// </summary>
    public override void f_CarryingItem(Collider2D coll, Vector3 mousePosition)
    {
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Bat))
        {
            case 0:
                // Story 0 steps are cotton 0, syringe 1 and 2, needle 3, and apples 4 to 6. The
                // first matching pair wins, so one pair never reaches two handlers.
                if (f_CheckPair(C_Enums.Item.Cotton, 0))
                    f_Cotton(0, coll, mousePosition, 0);
                else if (f_CheckPair(C_Enums.Item.Needle, 3))
                    f_Needle(0, coll, mousePosition, 2);
                else if (f_CheckPair(C_Enums.Item.Syringe, 1) || f_CheckPair(C_Enums.Item.Syringe, 2))
                    f_DefaultInstrument(coll, mousePosition);
                else if (f_CheckPair(C_Enums.Item.Apple, 4) || f_CheckPair(C_Enums.Item.Apple, 5) || f_CheckPair(C_Enums.Item.Apple, 6))
                    f_DefaultInstrument(coll, mousePosition);
                break;
            case 1:
                // Story 1 matches the mixture at step 3 here, while f_PickItem checks it with -1.
                // Napkins, thermometer and nasal drops only follow the pointer; their animations
                // start on release.
                if (f_CheckPair(C_Enums.Item.Mixture, 3))
                    f_Mixture(1, coll, mousePosition, 2);
                else if (f_CheckPair(C_Enums.Item.Napkins, 0) || f_CheckPair(C_Enums.Item.Napkins, 1))
                    f_DefaultInstrument(coll, mousePosition);
                else if (f_CheckPair(C_Enums.Item.Thermometer, 2))
                    f_DefaultInstrument(coll, mousePosition);
                else if (f_CheckPair(C_Enums.Item.NasalDrops, 4))
                    f_DefaultInstrument(coll, mousePosition);
                break;
        }
    }
    /// <summary>
    /// Handles letting go of the item. With isWithCollider true, each item runs its own reaction.
    /// With it false, only cotton and the needle (story 0) and the mixture (story 1) get special
    /// handling, and any other item goes back through the all-false form of f_ReturnItemToStartMed.
    /// Two forms recur. The first is (true, track or null, true, ...), used once the step counts as
    /// done. The second is (false, null, false, ...), used while it does not.
    /// </summary>
    public override void f_ReleaseItem(bool isWithCollider)
    {
        switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Bat))
        {
            #region Type 0
            case 0:
                if (isWithCollider)
                {
                    if (f_CheckPair(C_Enums.Item.Cotton, 0))
                    {
                        // Cotton counts as done at a count of 1. f_Cotton, called with tasksCompl
                        // 0, calls f_UpdateCompletedTasks(1f, true) while the count is 0, at the
                        // moment 0_Cotton_2 starts. If 0_Cotton_2 is still the current animation,
                        // its TrackEntry is passed to the return call; otherwise null is passed.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 1)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "0_Cotton_2"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                            {
                                f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                        }
                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 1)
                        {
                            f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }

                    }
                    else if (f_CheckPair(C_Enums.Item.Syringe, 1) || f_CheckPair(C_Enums.Item.Syringe, 2))
                    {
                        // Each syringe step plays its own one-shot and then queues the looping
                        // 0_Idle_1, the idle that f_Needle starts from. The new TrackEntry goes to
                        // the return call, with 0.5f as the fourth argument for step 1 and 1f for
                        // step 2.
                        if (f_CheckPair(C_Enums.Item.Syringe, 1))
                        {
                            TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Syringe_0", false);
                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0f);
                            f_ReturnItemToStartMed(true, track, true, 0.5f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else if (f_CheckPair(C_Enums.Item.Syringe, 2))
                        {
                            TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Syringe_1", false);
                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0f);
                            f_ReturnItemToStartMed(true, track, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                    else if (f_CheckPair(C_Enums.Item.Needle, 3))
                    {
                        // The needle counts as done at a count of 3. That count is raised by the
                        // completeItem event on 0_Needle_4 in OnEvent, not by f_Needle itself.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "0_Needle_4"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                            {
                                f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                        }
                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "0_Needle_4"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                            {
                                f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                        }
                    }
                    else if (f_CheckPair(C_Enums.Item.Apple, 4) || f_CheckPair(C_Enums.Item.Apple, 5) || f_CheckPair(C_Enums.Item.Apple, 6))
                    {
                        // Apple steps 4 to 6 each play their eating one-shot and queue the looping
                        // 0_Idle_2, the same idle that 0_Needle_4 ends in. The queue call comes
                        // after f_ReturnItemToStartMed but still follows the eating track, because
                        // AddAnimation appends behind the entry just set on track 0.
                        if (f_CheckPair(C_Enums.Item.Apple, 4))
                        {
                            TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Eat_0", false);
                            f_ReturnItemToStartMed(true, track, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0f);
                        }
                        else if (f_CheckPair(C_Enums.Item.Apple, 5))
                        {
                            TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Eat_1", false);
                            f_ReturnItemToStartMed(true, track, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0f);
                        }
                        else if (f_CheckPair(C_Enums.Item.Apple, 6))
                        {
                            // The last apple hides the held object before its animation starts. It
                            // is the only call in this method that passes true as the fifth
                            // argument of f_ReturnItemToStartMed.
                            f_GetTempObjectMed().f_SetActive(false);
                            TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Eat_2", false);
                            f_ReturnItemToStartMed(true, track, true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0f);
                        }
                    }
                }
                else
                    if (f_CheckPair(C_Enums.Item.Cotton, 0))
                {
                    // Cotton released with isWithCollider false follows the same count rule as
                    // above. The difference is that below a count of 1 it also checks for
                    // 0_Cotton_2, and uses the finished form with that track if it is playing.
                    if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 1)
                    {
                        if (f_CheckIfAnimalAnimationEquals(0, "0_Cotton_2"))
                        {
                            f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else
                        {
                            f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                    else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 1)
                    {
                        if (f_CheckIfAnimalAnimationEquals(0, "0_Cotton_2"))
                        {
                            f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else
                        {
                            f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                }
                else if (f_CheckPair(C_Enums.Item.Needle, 3))
                {
                    // The needle with isWithCollider false repeats the rule above. A count of 3,
                    // or 0_Needle_4 still playing, returns the needle in the finished form;
                    // otherwise the all-false form is used.
                    if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                    {
                        if (f_CheckIfAnimalAnimationEquals(0, "0_Needle_4"))
                        {
                            f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else
                        {
                            f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                    else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                    {
                        if (f_CheckIfAnimalAnimationEquals(0, "0_Needle_4"))
                        {
                            f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else
                        {
                            f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                }
                else
                    f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                break;
            #endregion
            #region Type 1
            // Story 1 animations all carry the 1_ prefix. Its idle is 1_Idle_1, which thermometer,
            // napkin step 1 and every mixture path settle into.
            case 1:
                if (isWithCollider)
                {
                    if (f_CheckPair(C_Enums.Item.Napkins, 0) || f_CheckPair(C_Enums.Item.Napkins, 1))
                    {
                        if (f_CheckPair(C_Enums.Item.Napkins, 0))
                        {
                            TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Napkins", false);
                            // Both napkin steps run identical code. 1_Napkins plays once, then
                            // f_GetStepMed picks the idle to queue and the fourth return argument:
                            // step 0 gives 1_Idle_0 with 0.5f, and step 1 gives 1_Idle_1 with 1f.
                            // Any other step value leaves 1_Napkins playing with nothing queued,
                            // and the napkin is not returned.
                            switch (f_GetStepMed())
                            {
                                case 0:
                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_0", true, 0f);
                                    f_ReturnItemToStartMed(true, track, true, 0.5f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                    break;
                                case 1:
                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0f);
                                    f_ReturnItemToStartMed(true, track, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                    break;
                            }
                        }
                        else if (f_CheckPair(C_Enums.Item.Napkins, 1))
                        {
                            // This matches the step 0 napkin branch above; the two differ only in
                            // the step given to f_CheckPair.
                            TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Napkins", false);
                            switch (f_GetStepMed())
                            {
                                case 0:
                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_0", true, 0f);
                                    f_ReturnItemToStartMed(true, track, true, 0.5f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                    break;
                                case 1:
                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0f);
                                    f_ReturnItemToStartMed(true, track, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                    break;
                            }
                        }
                    }
                    else if (f_CheckPair(C_Enums.Item.Thermometer, 2))
                    {
                        // The thermometer plays once and settles into 1_Idle_1, the idle from
                        // which f_Mixture starts the mixture animations.
                        TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Thermometer", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0f);
                        f_ReturnItemToStartMed(true, track, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                    else if (f_CheckPair(C_Enums.Item.Mixture, 3))
                    {
                        // On release, the child sprite of the mixture's additional object is set
                        // to alpha 0 at once, whatever alpha it had reached while carried.
                        f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(C_Enums.Item.Mixture).GetComponentInChildren<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                        // The mixture counts as done at a count of 3. f_Mixture, called with
                        // tasksCompl 2, reports fractional progress only while the count is 2.
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                        {
                            if (f_CheckIfAnimalAnimationEquals(0, "1_Mixture_4"))
                            {
                                f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                            else
                            {
                                f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                            }
                        }
                        else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                        {
                            // Below 3, unless the bat is already at 1_Idle_1 or playing
                            // 1_Mixture_1, the one-shot 1_Mixture_1 plays and 1_Idle_1 is queued.
                            // This way an interrupted mixture still brings the bat back to the
                            // idle f_Mixture starts from. The mixture then goes back in the
                            // all-false form.
                            if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1"))
                            {
                                if (!f_CheckIfAnimalAnimationEquals(0, "1_Mixture_1"))
                                {
                                    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_1", false);
                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0f);
                                }
                            }
                            f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }

                    else if (f_CheckPair(C_Enums.Item.NasalDrops, 4))
                    {
                        // Nasal drops start 1_NasalDrops_0 and loop 1_NasalDrops_1. The track is
                        // handed to f_SetTransitionPause, and the held object is hidden rather
                        // than returned. The task is credited by the completeItem event on
                        // 1_NasalDrops_3 in OnEvent while the count is below 4.
                        TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_NasalDrops_0", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_NasalDrops_1", true, 0f);
                        f_SetTransitionPause(track);
                        f_GetTempObjectMed().f_SetActive(false);
                    }
                }
                else
                    if (f_CheckPair(C_Enums.Item.Mixture, 3))
                {
                    // With isWithCollider false, only the mixture has handling in story 1. It
                    // repeats the release logic above: make the sprite transparent, apply the
                    // count-3 rule, and fall back to 1_Mixture_1 and 1_Idle_1. Any other item goes
                    // back in the all-false form.
                    f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(C_Enums.Item.Mixture).GetComponentInChildren<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                    if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                    {
                        if (f_CheckIfAnimalAnimationEquals(0, "1_Mixture_4"))
                        {
                            f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                        else
                        {
                            f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                        }
                    }
                    else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                    {
                        if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1"))
                        {
                            if (!f_CheckIfAnimalAnimationEquals(0, "1_Mixture_1"))
                            {
                                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_1", false);
                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0f);
                            }
                        }
                        f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                    }
                }
                else
                f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                break;
                #endregion
        }
    }
    /// <summary>
    /// Advances cotton by at most one stage per call, in the same f_CheckBounds area that f_Needle
    /// uses. 0_Cotton_0 or its wait loop leads to 0_Cotton_1. 0_Cotton_1_wait leads to 0_Cotton_2,
    /// which credits one task if the count still equals tasksCompl. Example with tasksCompl 0: the
    /// first call in bounds starts 0_Cotton_1. Calls in bounds then match nothing until
    /// 0_Cotton_1_wait is current. The next call starts 0_Cotton_2 and calls
    /// f_UpdateCompletedTasks(1f, true) at count 0.
    /// </summary>
    public override void f_Cotton(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {
        if (f_CheckCollider(coll, "Animal") && f_CheckBounds(coll, mousePos, 0.65f, -1f, 0.25f, 0.6f))
        {
            // The cotton clip restarts only after the previous one has stopped, and only while the
            // count still equals tasksCompl. It therefore does not stack, and it stops once the
            // count has moved on.
            if (!f_GetAudioSourceMed().isPlaying && f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
            {
                f_GetAudioSourceMed().clip = C_Audio.f_GetFXAudioClip("Cotton");
                f_GetAudioSourceMed().Play();
            }
            if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Cotton_0") || f_CheckIfAnimalAnimationEquals(0, "0_Cotton_0_wait"))
            {
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Cotton_1", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Cotton_1_wait", true, 0f);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Cotton_1_wait"))
            {
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Cotton_2", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0f);
                if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                {
                    f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
                }
            }
        }
        else
        {
            // Out of bounds, a lone one-shot stage gets its wait loop queued so it settles there.
            // 0_Cotton_2 gets 0_Idle_1 and the same guarded task credit, so the stage still counts
            // if the cotton leaves during the finishing animation.
            if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Cotton_0"))
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Cotton_0_wait", true, 0f);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Cotton_1"))
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Cotton_1_wait", true, 0f);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Cotton_2"))
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0f);
                if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                {
                    f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
                }
            }
        }
    }
    /// <summary>
    /// Steps the needle through five stages, one per call while in bounds. 0_Idle_1 starts
    /// 0_Needle_0, and each following wait loop starts the next stage, up to 0_Needle_4, which ends
    /// in 0_Idle_2. The needle sound plays on stages 1 to 4 but not on stage 0. The task credit for
    /// this sequence comes from the completeItem event in OnEvent, not from this method.
    /// </summary>
    public override void f_Needle(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {
        if (f_CheckCollider(coll, "Animal") && f_CheckBounds(coll, mousePos, 0.65f, -1f, 0.25f, 0.6f))
        {
            // 0_Idle_1 is what cotton's last stage and both syringe steps queue, which chains the
            // story-0 steps into the needle.
            if (f_CheckIfAnimalAnimationEquals(0, "0_Idle_1"))
            {
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Needle_0", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Needle_0_wait", true, 0f);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Needle_0_wait"))
            {
                C_Audio.f_PlayFX("Needle");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Needle_1", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Needle_1_wait", true, 0f);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Needle_1_wait"))
            {
                C_Audio.f_PlayFX("Needle");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Needle_2", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Needle_2_wait", true, 0f);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Needle_2_wait"))
            {
                C_Audio.f_PlayFX("Needle");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Needle_3", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Needle_3_wait", true, 0f);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Needle_3_wait"))
            {
                C_Audio.f_PlayFX("Needle");
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Needle_4", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0f);
            }
        }
        else
        {
            // Out of bounds, a one-shot stage gets its wait loop queued, and 0_Needle_4 gets
            // 0_Idle_2. The next call in bounds then finds a wait loop to advance from.
            if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Needle_0"))
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Needle_0_wait", true, 0f);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Needle_1"))
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Needle_1_wait", true, 0f);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Needle_2"))
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Needle_2_wait", true, 0f);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Needle_3"))
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Needle_3_wait", true, 0f);
            }
            else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "0_Needle_4"))
            {
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0f);
            }
        }
    }
    /// <summary>
    /// Counts contact time in the collide timer and finishes at 4. Each frame in the mixture bounds
    /// adds Time.deltaTime × 1.33, so about 3 seconds of steady contact (4 / 1.33 ≈ 3.0) completes
    /// it. While the count equals tasksCompl, progress is reported as InverseLerp(0, 4, timer) with
    /// false; for example, a timer of 2 sends 0.5. Leaving the bounds pauses the timer, and nothing
    /// here resets it.
    /// </summary>
    public override void f_Mixture(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {
        if (f_GetCollideTimerMed() < 4f)
        {
            if (f_CheckCollider(coll, "Animal"))
            {
                if (f_CheckBounds(coll, mousePos, 0.4f, 0.6f, 0.8f, 0.9f))
                {
                    f_SetColliderTimerMed(f_GetCollideTimerMed() + Time.deltaTime * 1.33f);
                    if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl)
                    {
                        f_GetTaskBar().f_UpdateCompletedTasks((Mathf.InverseLerp(0, 4, f_GetCollideTimerMed())), false);
                    }
                    // Inside the bounds, 1_Mixture_3 keeps looping while it is current. From
                    // 1_Idle_1 it is reached through the one-shot 1_Mixture_0, and from
                    // 1_Mixture_2 it is set directly.
                    if (!f_CheckIfAnimalAnimationEquals(0, "1_Mixture_3"))
                    {
                        if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Idle_1"))
                        {
                            f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_0", false);
                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Mixture_3", true, 0f);
                        }
                        else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Mixture_2"))
                        {
                            f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_3", true);
                        }
                    }
                }
                else
                {
                    // Touching the bat outside the bounds shows 1_Mixture_2 instead, either from
                    // idle via 1_Mixture_0 or queued behind a lone 1_Mixture_3. Moving in and out
                    // of the bounds therefore switches between the two loops.
                    if (f_CheckIfAnimalAnimationEquals(0, "1_Idle_1"))
                    {
                        f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_0", false);
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Mixture_2", true, 0f);
                    }
                    else if (f_CheckIfAnimalAnimationEqualsAndSingle(0, "1_Mixture_3"))
                    {
                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Mixture_2", true, 0f);
                    }
                }
                // While the item rests on animation "0", the one-shot "1" plays and "2" loops. The
                // item's child sprite alpha rises by Time.deltaTime each frame, so it goes from 0
                // to 1 in about one second.
                if (f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0"))
                {
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "1", false);
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "2", true, 0f);
                }
                if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a < 1)
                {
                    f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color += new Color(0f, 0f, 0f, Time.deltaTime);
                }
            }
            else
            {
                // Unless the item already rests on "0" or is returning through "3", "3" plays once
                // and "0" loops. The return therefore starts only once, not every frame.
                if (!f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0") && !f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "3"))
                {
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "3", false);
                    f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "0", true, 0f);
                }
                // Away from the patient the spoon fades out.
                if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a > 0)
                {
                    f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color -= new Color(0f, 0f, 0f, Time.deltaTime);
                }
            }
        }
        else
        {
            // Once the timer reaches 4, the bat plays 1_Mixture_4 once and then 1_Idle_1, unless
            // it already shows either of them. The item winds back and fades as in the
            // not-touching case, whatever the collider.
            if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "1_Mixture_4"))
            {
                f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Mixture_4", false);
                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0f);
            }
            if (!f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "0") && !f_CheckIfItemAnimationEquals(C_Enums.Item.Mixture, 0, "3"))
            {
                f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.SetAnimation(0, "3", false);
                f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Mixture).state.AddAnimation(0, "0", true, 0f);
            }
            if (f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color.a > 0)
            {
                f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item.Mixture).color -= new Color(0f, 0f, 0f, Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// Handles Spine animation events only while f_GetPlayVoiceState() is true. When it is false,
    /// every event is ignored, including the task-crediting completeItem. Event names not listed do
    /// nothing.
    /// </summary>
    public override void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (f_GetPlayVoiceState())
        {
            switch (e.Data.name)
            {
                // completeItem credits a task for just two animations, each below its own limit:
                // 0_Needle_4 while the count is under 3, and 1_NasalDrops_3 while it is under 4.
                case "completeItem":
                    if (trackEntry.Animation.name == "0_Needle_4")
                    {
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                        {
                            f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
                        }
                    }
                    else if (trackEntry.Animation.name == "1_NasalDrops_3")
                    {
                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 4)
                        {
                            f_GetTaskBar().f_UpdateCompletedTasks(1f, true);
                        }
                    }
                    break;
                case "ouchSyringe":
                    // Each voice event plays the clip of the same name for this animal's type
                    // through C_Audio.f_PlayVC. The third argument is true only for sighDeep,
                    // highTemperature and ouchTemperature.
                    C_Audio.f_PlayVC("ouchSyringe", f_GetAnimalType(), false);
                    break;
                case "hurtShort":
                    C_Audio.f_PlayVC("hurtShort", f_GetAnimalType(), false);
                    break;
                case "taste":
                    C_Audio.f_PlayVC("taste", f_GetAnimalType(), false);
                    break;
                case "needleHappy":
                    C_Audio.f_PlayVC("needleHappy", f_GetAnimalType(), false);
                    break;
                case "eat":
                    C_Audio.f_PlayVC("eat", f_GetAnimalType(), false);
                    break;
                case "sigh":
                    C_Audio.f_PlayVC("sigh", f_GetAnimalType(), false);
                    break;
                case "mixtureTaste":
                    C_Audio.f_PlayVC("mixtureTaste", f_GetAnimalType(), false);
                    break;
                case "nasalDrop":
                    C_Audio.f_PlayVC("nasalDrop", f_GetAnimalType(), false);
                    break;
                case "napkin":
                    C_Audio.f_PlayVC("napkin", f_GetAnimalType(), false);
                    break;
                case "sneeze":
                    C_Audio.f_PlayVC("sneeze", f_GetAnimalType(), false);
                    break;
                case "shake":
                    C_Audio.f_PlayVC("shake", f_GetAnimalType(), false);
                    break;
                case "tryOn":
                    C_Audio.f_PlayVC("tryOn", f_GetAnimalType(), false);
                    break;
                case "flap":
                    C_Audio.f_PlayVC("flap", f_GetAnimalType(), false);
                    break;
                case "sighDeep":
                    C_Audio.f_PlayVC("sighDeep", f_GetAnimalType(), true);
                    break;
                case "highTemperature":
                    C_Audio.f_PlayVC("highTemperature", f_GetAnimalType(), true);
                    break;
                case "ouchTemperature":
                    C_Audio.f_PlayVC("ouchTemperature", f_GetAnimalType(), true);
                    break;

                case "syringe":
                    // syringe is the only event sent to f_PlayFX, so its sound does not depend on
                    // the animal type.
                    C_Audio.f_PlayFX("syringe");
                    break;
            }
        }
    }
    /// <summary>
    /// These three track-state hooks are overridden with empty bodies, so whatever the base class
    /// does in them does not run for the bat.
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
