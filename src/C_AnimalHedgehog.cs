/*
 * Runs the hedgehog patient in the vet office. It turns picking up, dragging and dropping
 * medicine-chest items into Spine animation changes, task-bar progress, particles, sounds, salve
 * fades and patch placement. Every entry point first asks C_GameScenes for the hedgehog's mission
 * type and switches on story 0 or story 1. The held item is matched with f_CheckPair, and the
 * match is routed to the comb, shampoo or salve handlers or to f_DefaultInstrument. Those handlers
 * share the base collide timer, which climbs toward 4 while a tool touches the animal, so reaching
 * 4 finishes a tool task. Spine events come back through OnEvent as voice and sound cues.
 */
using UnityEngine;
using Spine;

/// <summary>
/// Holds no per-drag state of its own apart from the two salve arrays. The collide timer, the step
/// value, the held object, the audio source, the task bar and the patch objects are all reached
/// through base-class getters. Changes to their order of use in one handler can therefore affect
/// the next handler that reads them.
/// </summary>
public class C_AnimalHedgehog : C_AnimalVetOffice {

    /// <summary>
    /// Maps the story number to the idle animation that the salve treatment starts from. f_Salve
    /// reads it as `mm_SalveIdleStart[storyType]` and builds a name such as "1_Idle_" plus the
    /// entry. It must be filled in the Inspector with entries for index 0 and index 1, because both
    /// stories call f_Salve and a null or short array throws there.
    /// </summary>
    [SerializeField] private int[] mm_SalveIdleStart = null;
    /// <summary>
    /// Holds the idle number the salve treatment settles into once the timer reaches 4, indexed by
    /// story. f_Salve uses it both to test whether the end pose is already showing and to queue
    /// that idle after "_Salve_3". It is subject to the same two-entry requirement as
    /// mm_SalveIdleStart.
    /// </summary>
    [SerializeField] private int[] mm_SalveIdleEnd = null;

    /// <summary>
    /// Reacts at the moment an item is picked up. It does not move anything itself. It only adjusts
    /// the held shampoo object or starts the hedgehog's reaching animation when a pear is taken.
    /// </summary>
    public override void f_PickItem()   {   switch(C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Hedgehog))
                                                {
                                                    case 0:
                                                        // Only the shampoo, and only in story 0, gets its
                                                        // additional object switched on through the
                                                        // C_MedicineChestItem on the held object. The pair
                                                        // number here is -1 rather than the 1 that the
                                                        // carrying and release code uses for the shampoo.
                                                        if (f_CheckPair(C_Enums.Item.Shampoo, -1)) { f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_SetAdditionalObject(C_Enums.Item.Shampoo, true); }

                                                        // Any of the three story-0 pears makes the hedgehog
                                                        // react. In Spine, SetAnimation replaces whatever is
                                                        // on track 0 and plays "0_Hands_0" once.
                                                        // AddAnimation with delay 0 then queues the looping
                                                        // "0_Hands_1" to follow when that one-shot ends, so
                                                        // the pose holds until a later SetAnimation replaces
                                                        // it.
                                                        if (f_CheckPair(C_Enums.Item.Pear, 3) || f_CheckPair(C_Enums.Item.Pear, 4) || f_CheckPair(C_Enums.Item.Pear, 5))
                                                        {
                                                            f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Hands_0", false);
                                                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Hands_1", true, 0);
                                                        }
                                                        break;
                                                    
                                                    case 1:
                                                        // Story 1 uses pears 7, 8 and 9 and the "1_"
                                                        // animation set. Tweezers, salve and patch pick-ups
                                                        // cause no reaction here.
                                                        if (f_CheckPair(C_Enums.Item.Pear, 7) || f_CheckPair(C_Enums.Item.Pear, 8) || f_CheckPair(C_Enums.Item.Pear, 9))
                                                        {
                                                            f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_0", false);
                                                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Hands_1", true, 0);
                                                        }
                                                        break;
                                                }
                                            }

    /// <summary>
    /// Is called with the collider and mouse position while an item is dragged. The tool handlers
    /// add Time.deltaTime each call, so they expect one call per frame. The last argument passed to
    /// f_Comb, f_Shampoo and f_Salve is the number of completed tasks at which that tool's task is
    /// the current one. Progress and sounds are only reported while the task bar shows exactly that
    /// count.
    /// </summary>
    public override void f_CarryingItem(Collider2D coll, Vector3 mousePosition) {   switch(C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Hedgehog))
                                                                                    {
                                                                                        case 0:
                                                                                            // In story 0 the comb is task 0, the shampoo task 1
                                                                                            // and the salve task 2. The else-if chain means only
                                                                                            // the first matching pair is handled in a frame.
                                                                                            // Pears 3 to 5 are dragged by the shared
                                                                                            // f_DefaultInstrument with no animal reaction until
                                                                                            // they are dropped.
                                                                                            if (f_CheckPair(C_Enums.Item.Comb, 0)) { f_Comb(0, coll, mousePosition, 0); } 
                                                                                            else if (f_CheckPair(C_Enums.Item.Shampoo, 1)) { f_Shampoo(0, coll, mousePosition, 1); } 
                                                                                            else if (f_CheckPair(C_Enums.Item.Salve, 2)) { f_Salve(0, coll, mousePosition, 2); } 
                                                                                            else if (f_CheckPair(C_Enums.Item.Pear, 3) || f_CheckPair(C_Enums.Item.Pear, 4) || f_CheckPair(C_Enums.Item.Pear, 5)) { f_DefaultInstrument(coll, mousePosition); }
                                                                                            break;
                                                                                    
                                                                                        case 1:
                                                                                            // In story 1 the salve is the second task, so
                                                                                            // tasksCompl is 1, and it is handled with storyType
                                                                                            // 1, which selects the "1_" animations and index 1
                                                                                            // of the salve idle arrays. Tweezers for steps 0 to
                                                                                            // 4 and pears 7 to 9 only follow the cursor through
                                                                                            // f_DefaultInstrument.
                                                                                            if (f_CheckPair(C_Enums.Item.Salve, 5)) { f_Salve(1, coll, mousePosition, 1); }
                                                                                            else if (f_CheckPair(C_Enums.Item.Tweezers, 0) || f_CheckPair(C_Enums.Item.Tweezers, 1) || f_CheckPair(C_Enums.Item.Tweezers, 2) || f_CheckPair(C_Enums.Item.Tweezers, 3) || f_CheckPair(C_Enums.Item.Tweezers, 4)
                                                                                                        || f_CheckPair(C_Enums.Item.Pear, 7) || f_CheckPair(C_Enums.Item.Pear, 8) || f_CheckPair(C_Enums.Item.Pear, 9)) { f_DefaultInstrument(coll, mousePosition); }
                                                                                            break;
                                                                                    }
                                                                                }

    /// <summary>
    /// Finishes a drag. isWithCollider tells it whether the drop is over a collider. For timed
    /// tools the outcome depends on the completed-task count. When the tool's own task is now
    /// counted as done, the item is returned with true flags. When the task is still open, the
    /// hedgehog is first sent back to its pre-tool idle, and the item is returned with false flags.
    /// </summary>
    public override void f_ReleaseItem(bool isWithCollider) {   switch(C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Hedgehog))
                                                                {
                                                                    case 0:
                                                                        // Comb, shampoo and salve are handled identically in
                                                                        // both branches of story 0. Pears 3 to 5 only
                                                                        // trigger eating when dropped with a collider.
                                                                        // Without one, any other item falls to the final
                                                                        // plain return.
                                                                        if (isWithCollider)
                                                                        {
                                                                            // Both particle systems are stopped whichever tool
                                                                            // is held. This ensures that dust or foam left
                                                                            // running from the drag does not keep emitting after
                                                                            // release. Each Find looks the child up by name on
                                                                            // every call.
                                                                            if (f_CheckPair(C_Enums.Item.Comb, 0)) {    f_GetTransform().Find("ParticlesDust").GetComponent<ParticleSystem>().Stop();
                                                                                                                        f_GetTransform().Find("ParticlesFoam").GetComponent<ParticleSystem>().Stop();

                                                                                                                        // A count of exactly 1 means the comb task (task 0)
                                                                                                                        // has been completed. The comb's own f_Comb call
                                                                                                                        // sets the progress while the timer climbs, so after
                                                                                                                        // 4 timer units this branch is taken.
                                                                                                                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 1)
                                                                                                                        {
                                                                                                                            // If the finishing "0_Comb_3" animation is still the
                                                                                                                            // current entry on track 0, that TrackEntry is
                                                                                                                            // handed over with the return call. Otherwise null
                                                                                                                            // is passed. The other arguments are the same in
                                                                                                                            // both calls.
                                                                                                                            if (f_CheckIfAnimalAnimationEquals(0, "0_Comb_3"))  {   f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                            else                                                    {   f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                        } else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 1)
                                                                                                                        {
                                                                                                                            // The comb is dropped before its task is complete.
                                                                                                                            // Unless the hedgehog is already on "0_Idle_0" or
                                                                                                                            // already playing "0_Comb_2" toward it, Comb_2 is
                                                                                                                            // started and Idle_0 is queued. The guard stops the
                                                                                                                            // one-shot from being restarted on a repeated
                                                                                                                            // release.
                                                                                                                            if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_0") && !f_CheckIfAnimalAnimationEquals(0, "0_Comb_2"))    {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Comb_2", false);
                                                                                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_0", true, 0); }
                                                                                                                            f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                        }
                                                                                            }
                                                                            else if (f_CheckPair(C_Enums.Item.Shampoo, 1)) {    f_GetTransform().Find("ParticlesDust").GetComponent<ParticleSystem>().Stop();
                                                                                                                                f_GetTransform().Find("ParticlesFoam").GetComponent<ParticleSystem>().Stop();

                                                                                                                                // The shampoo task is task 1, so a count of 2 means
                                                                                                                                // it has just been finished. The finished animation
                                                                                                                                // is "0_Shampoo_3", and the not-finished return goes
                                                                                                                                // through "0_Shampoo_2" to "0_Idle_1", the idle the
                                                                                                                                // comb left behind.
                                                                                                                                if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                                                                                                                                {
                                                                                                                                    if (f_CheckIfAnimalAnimationEquals(0, "0_Shampoo_3"))   {   f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                                    else                                                    {   f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                                } else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
                                                                                                                                {
                                                                                                                                    if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "0_Shampoo_2"))    {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Shampoo_2", false);
                                                                                                                                                                                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0); }
                                                                                                                                    f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                                }
                                                                                                        }
                                                                            else if (f_CheckPair(C_Enums.Item.Salve, 2)) {      if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                                                                                                                                {
                                                                                                                                    // The salve repeats the same pattern with a count of
                                                                                                                                    // 3 and "0_Salve_3". It does not stop any particle
                                                                                                                                    // system, because f_Salve starts none.
                                                                                                                                    if (f_CheckIfAnimalAnimationEquals(0, "0_Salve_3"))     {   f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                                    else                                                    {   f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                                } else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                                                                                                                                {
                                                                                                                                    // An unfinished salve sends the hedgehog back to
                                                                                                                                    // "0_Idle_2", the idle that a finished shampoo
                                                                                                                                    // leaves. The guard is the same one the comb and
                                                                                                                                    // shampoo use, so an animation already in progress
                                                                                                                                    // is not restarted.
                                                                                                                                    if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_2") && !f_CheckIfAnimalAnimationEquals(0, "0_Salve_2"))  {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Salve_2", false);
                                                                                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0); }
                                                                                                                                    f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                                }
                                                                                                        }
                                                                            else if (f_CheckPair(C_Enums.Item.Pear, 3)) {       TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Eat_0", false);
                                                                                                                                f_ReturnItemToStartMed(true, track, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                                // "0_Idle_3" is queued after the eating one-shot.
                                                                                                                                // Every pear in story 0 ends there, so later pears
                                                                                                                                // start from the same idle.
                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0); 
                                                                                                        }
                                                                            else if (f_CheckPair(C_Enums.Item.Pear, 4)) {       TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Eat_1", false);
                                                                                                                                f_ReturnItemToStartMed(true, track, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0); 
                                                                                                        }
                                                                            else if (f_CheckPair(C_Enums.Item.Pear, 5)) {       f_GetTempObjectMed().f_SetActive(false);
                                                                                                                                TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Eat_2", false);
                                                                                                                                f_ReturnItemToStartMed(true, track, true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0); 
                                                                                                        }
                                                                        } else {
                                                                            // Dropping with no collider keeps the comb, shampoo
                                                                            // and salve outcomes identical to the collider case.
                                                                            // Progress is decided by the task count, not by
                                                                            // where the item lands. Anything else, including
                                                                            // pears, is returned with all flags false and no
                                                                            // animation.
                                                                            if (f_CheckPair(C_Enums.Item.Comb, 0)) {    f_GetTransform().Find("ParticlesDust").GetComponent<ParticleSystem>().Stop();
                                                                                                                        f_GetTransform().Find("ParticlesFoam").GetComponent<ParticleSystem>().Stop();

                                                                                                                        if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 1)
                                                                                                                        {
                                                                                                                            if (f_CheckIfAnimalAnimationEquals(0, "0_Comb_3"))  {   f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                            else                                                    {   f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                        } else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 1)
                                                                                                                        {
                                                                                                                            if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_0") && !f_CheckIfAnimalAnimationEquals(0, "0_Comb_2"))    {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Comb_2", false);
                                                                                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_0", true, 0); }
                                                                                                                            f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                        }
                                                                                            }
                                                                            else if (f_CheckPair(C_Enums.Item.Shampoo, 1)) {    f_GetTransform().Find("ParticlesDust").GetComponent<ParticleSystem>().Stop();
                                                                                                                                f_GetTransform().Find("ParticlesFoam").GetComponent<ParticleSystem>().Stop();

                                                                                                                                if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                                                                                                                                {
                                                                                                                                    if (f_CheckIfAnimalAnimationEquals(0, "0_Shampoo_3"))   {   f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                                    else                                                    {   f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                                } else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
                                                                                                                                {
                                                                                                                                    if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "0_Shampoo_2"))    {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Shampoo_2", false);
                                                                                                                                                                                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0); }
                                                                                                                                    f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                                }
                                                                                                        }
                                                                            else if (f_CheckPair(C_Enums.Item.Salve, 2)) {      if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 3)
                                                                                                                                {
                                                                                                                                    if (f_CheckIfAnimalAnimationEquals(0, "0_Salve_3"))     {   f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                                    else                                                    {   f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                                } else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 3)
                                                                                                                                {
                                                                                                                                    if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_2") && !f_CheckIfAnimalAnimationEquals(0, "0_Salve_2"))  {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Salve_2", false);
                                                                                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0); }
                                                                                                                                    f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                                }
                                                                                                        }
                                                                            else {  f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                        }
                                                                        break;

                                                                    // In story 1, tweezers and patches only act on a
                                                                    // drop with a collider. Without one, only the salve
                                                                    // keeps its task-based handling, and every other
                                                                    // item is returned plainly.
                                                                    case 1:
                                                                        if (isWithCollider)
                                                                        {
                                                                            // The tweezers are matched with pair number -1 and
                                                                            // then driven by the base step value. Each drop at
                                                                            // steps 0 to 4 plays "1_Sting_" followed by the step
                                                                            // number. At step 5 or above nothing in this branch
                                                                            // runs.
                                                                            if (f_CheckPair(C_Enums.Item.Tweezers, -1)) {   if (f_GetStepMed() < 5)
                                                                                                                            {   TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Sting_" + f_GetStepMed(), false);

                                                                                                                                // For steps 0 to 3 a looping "1_Sting_N_Wait"
                                                                                                                                // follows the sting. The float argument grows with
                                                                                                                                // the step: step 0 gives 0.2 + 0 × 0.2 = 0.2, and
                                                                                                                                // step 3 gives 0.2 + 3 × 0.2 = 0.8.
                                                                                                                                if (f_GetStepMed() < 4)
                                                                                                                                {   f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Sting_" + f_GetStepMed() + "_Wait", true, 0);
                                                                                                                                    f_ReturnItemToStartMed(true, track, true, 0.2f + f_GetStepMed() * 0.2f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                                } else
                                                                                                                                {   f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0);
                                                                                                                                    // Step 4 is the last sting. It queues "1_Idle_1",
                                                                                                                                    // the idle the story-1 salve branch treats as its
                                                                                                                                    // pre-salve pose, and passes 1f as the float
                                                                                                                                    // argument.
                                                                                                                                    f_ReturnItemToStartMed(true, track, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                            }
                                                                                            }
                                                                            else if (f_CheckPair(C_Enums.Item.Salve, 5)) {   if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                                                                                                                            {
                                                                                                                                // The story-1 salve is task 1, so a count of 2 marks
                                                                                                                                // it finished and "1_Salve_3" is the finishing
                                                                                                                                // animation. An unfinished salve returns the
                                                                                                                                // hedgehog through "1_Salve_2" to "1_Idle_1".
                                                                                                                                if (f_CheckIfAnimalAnimationEquals(0, "1_Salve_3"))     {   f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                                else                                                    {   f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                            } else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
                                                                                                                            {
                                                                                                                                if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "1_Salve_2"))  {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Salve_2", false);
                                                                                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0); }
                                                                                                                                f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                            }
                                                                                                        }
                                                                            else if (f_CheckPair(C_Enums.Item.Patch, 6)) {  if (f_GetAnimalSkeletonAnimation().skeleton.Skin.Name == "1") {  f_GetAnimalSkeletonAnimation().skeleton.SetSkin("2");
                                                                                                                                                                                                    // Spine's SetSkin only changes attachments that came
                                                                                                                                                                                                    // from the previous skin. Resetting the slots to the
                                                                                                                                                                                                    // setup pose makes every slot pick up the new skin's
                                                                                                                                                                                                    // attachments.
                                                                                                                                                                                                    f_GetAnimalSkeletonAnimation().skeleton.SetSlotsToSetupPose();
                                                                                                                                                                                                    // Re-applying the current animation state overwrites
                                                                                                                                                                                                    // the setup pose just set. This keeps the skeleton
                                                                                                                                                                                                    // from showing a one-frame snap to the bind pose
                                                                                                                                                                                                    // after the skin change.
                                                                                                                                                                                                    f_GetAnimalSkeletonAnimation().AnimationState.Apply(f_GetAnimalSkeletonAnimation().skeleton);

                                                                                                                                                                                                    foreach (GameObject _tempPatchObject in f_GetHedgehogPatches())    { _tempPatchObject.SetActive(false); } }
                                                                                            
                                                                                                                            // f_CheckHedgehogPatches both tests and acts. When
                                                                                                                            // the mouse lies over a region whose patch is
                                                                                                                            // hidden, it shows that patch, plays the "Patch"
                                                                                                                            // sound and returns true. So a successful drop
                                                                                                                            // places exactly one patch.
                                                                                                                            if (f_CheckHedgehogPatches())
                                                                                                                            {   TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Patch", false);
                                                                                                                                // While some patches are still hidden, the third
                                                                                                                                // argument is false, and the float is based on the
                                                                                                                                // count after placing. For example, with three
                                                                                                                                // patches shown it is 0.2 + (3 − 1) × 0.2 = 0.6. The
                                                                                                                                // hedgehog goes to "1_Idle_3" after "1_Patch".
                                                                                                                                if (!f_CheckIfAllPatchesActive())   {   f_ReturnItemToStartMed(true, track, false, 0.2f + (f_GetNumberOfActivePatches() - 1) * 0.2f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                                                                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_3", true, 0); }
                                                                                                                                else                                {   f_ReturnItemToStartMed(true, track, true, 1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                                                                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0); }
                                                                                                                            } else {    f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                        }
                                                                            else if (f_CheckPair(C_Enums.Item.Pear, 7)) {   TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Eat_0", false);
                                                                                                                            f_ReturnItemToStartMed(true, track, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_3", true, 0); 
                                                                                                        }
                                                                            else if (f_CheckPair(C_Enums.Item.Pear, 8)) {   TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Eat_1", false);
                                                                                                                            f_ReturnItemToStartMed(true, track, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_3", true, 0); 
                                                                                                        }
                                                                            else if (f_CheckPair(C_Enums.Item.Pear, 9)) {   f_GetTempObjectMed().f_SetActive(false);
                                                                                                                            TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Eat_2", false);
                                                                                                                            f_ReturnItemToStartMed(true, track, true, -1f, true, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_3", true, 0); 
                                                                                                        }
                                                                        } else {
                                                                            // Without a collider only the salve keeps its
                                                                            // task-based result. Tweezers, patches and pears are
                                                                            // sent back with all flags false and no animation.
                                                                            if (f_CheckPair(C_Enums.Item.Salve, 5)) {   if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == 2)
                                                                                                                        {
                                                                                                                            if (f_CheckIfAnimalAnimationEquals(0, "1_Salve_3"))     {   f_ReturnItemToStartMed(true, f_GetAnimalSkeletonAnimation().state.GetCurrent(0), true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                            else                                                    {   f_ReturnItemToStartMed(true, null, true, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                                                                        } else if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() < 2)
                                                                                                                        {
                                                                                                                            if (!f_CheckIfAnimalAnimationEquals(0, "1_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "1_Salve_2"))  {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Salve_2", false);
                                                                                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0); }
                                                                                                                            f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>());
                                                                                                                        }
                                                                                                        }
                                                                            else {  f_ReturnItemToStartMed(false, null, false, -1f, false, f_GetTempObjectMed().GetComponent<C_MedicineChestItem>()); }
                                                                        }
                                                                        break;
                                                                }
                                                            }

    /// <summary>
    /// Is called each frame while the comb is dragged in story 0. While the comb is on the "Animal"
    /// collider and the timer is below 4, it plays the comb sound (only while the comb task is
    /// current), starts the combing loop and fades the leaves. At 4 or above it finishes with
    /// "0_Comb_3". Off the animal it rewinds toward "0_Idle_0", or toward "0_Idle_1" once the timer
    /// has reached 4.
    /// </summary>
    public override void f_Comb(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl) { if (f_CheckCollider(coll, "Animal"))   {   if (f_GetCollideTimerMed() < 4)  {   if (!f_GetAudioSourceMed().isPlaying && f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl) { f_GetAudioSourceMed().clip = C_Audio.f_GetFXAudioClip("Comb");
                                                                                                                                        f_GetAudioSourceMed().Play(); }

                                                                                                        // On the first frame of contact the hedgehog is
                                                                                                        // still on "0_Idle_0". That frame only swaps to
                                                                                                        // "0_Comb_0", followed by the looping "0_Comb_1".
                                                                                                        // The timer and dust start on later frames, once the
                                                                                                        // idle is no longer current.
                                                                                                        if (f_CheckIfAnimalAnimationEquals(0, "0_Idle_0")) {    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Comb_0", false);
                                                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Comb_1", true, 0); }
                                                                                        else {  if (!f_GetTransform().Find("ParticlesDust").GetComponent<ParticleSystem>().isPlaying)    { f_GetTransform().Find("ParticlesDust").GetComponent<ParticleSystem>().Play(); }

                                                                                                // The timer advances at 1.33 units per second, so
                                                                                                // the 4-unit goal takes about 4 / 1.33 ≈ 3.0 seconds
                                                                                                // of combing contact. The same rate is used by the
                                                                                                // shampoo and salve.
                                                                                                f_SetColliderTimerMed(f_GetCollideTimerMed() + Time.deltaTime * 1.33f);
                                                                                                // The leaves' alpha is InverseLerp(4, 0, timer),
                                                                                                // which runs from 1 at timer 0 down to 0 at timer 4.
                                                                                                // For example, timer 1 gives 0.75. The renderers
                                                                                                // come from the C_AnimalVetOffice on the touched
                                                                                                // collider, not from this object.
                                                                                                foreach (MeshRenderer leavesRenderer in coll.GetComponent<C_AnimalVetOffice>().f_GetLeavesMeshRenderers())   { leavesRenderer.material.color = new Color(1f, 1f, 1f, Mathf.InverseLerp(4f, 0, f_GetCollideTimerMed())); }
                                                                        }
                                                                } else {    if (f_GetTransform().Find("ParticlesDust").GetComponent<ParticleSystem>().isPlaying)    { f_GetTransform().Find("ParticlesDust").GetComponent<ParticleSystem>().Stop(); }

                                                                            // Once the timer reaches 4, the dust stops,
                                                                            // "0_Comb_3" plays once and "0_Idle_1" is queued.
                                                                            // The two-name guard keeps this from restarting
                                                                            // every frame while the comb stays on the animal.
                                                                            if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "0_Comb_3"))   {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Comb_3", false);
                                                                                                                                                                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0); }
                                                                        } if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl) { f_GetTaskBar().f_UpdateCompletedTasks(Mathf.InverseLerp(0f, 4f, f_GetCollideTimerMed()), false); }

                                                        } else {    f_GetTransform().Find("ParticlesDust").GetComponent<ParticleSystem>().Stop();

                                                                    // Leaving the animal stops the dust. The rewind
                                                                    // animation depends on progress: below 4 the
                                                                    // hedgehog goes back through "0_Comb_2" to
                                                                    // "0_Idle_0", so the next contact restarts
                                                                    // "0_Comb_0". At 4 or above it shows the finished
                                                                    // comb state.
                                                                    if (f_GetCollideTimerMed() < 4)
                                                                    { if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_0") && !f_CheckIfAnimalAnimationEquals(0, "0_Comb_2")) { f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Comb_2", false);
                                                                                                                                                                            f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_0", true, 0f); }
                                                                    } else if (f_GetCollideTimerMed() >= 4)
                                                                    { if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_1") && !f_CheckIfAnimalAnimationEquals(0, "0_Comb_3"))   { f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Comb_3", false);
                                                                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0f); }
                                                                    }
                                                            }
                                                        }

    /// <summary>
    /// Is called each frame while the shampoo is dragged in story 0. Unlike the comb, the timer
    /// advances on the very first frame of contact. Two skeletons are driven: the hedgehog on track
    /// 0, and the shampoo item's own skeleton. The item's skeleton switches between pouring and
    /// rest as contact starts and stops.
    /// </summary>
    public override void f_Shampoo(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl) {  if (f_CheckCollider(coll, "Animal")) {   if (f_GetCollideTimerMed() < 4) {  f_SetColliderTimerMed(f_GetCollideTimerMed() + Time.deltaTime * 1.33f);

                                                                                                        // Foam plays only while the shampoo touches the
                                                                                                        // animal and the timer is below 4. It is stopped
                                                                                                        // both on completion and whenever the shampoo leaves
                                                                                                        // the animal.
                                                                                                        if (!f_GetTransform().Find("ParticlesFoam").GetComponent<ParticleSystem>().isPlaying)    { f_GetTransform().Find("ParticlesFoam").GetComponent<ParticleSystem>().Play(); }

                                                                                                        // Starting "0_Shampoo_0" also requires
                                                                                                        // f_CheckifAnimationSingle on track 0. This means
                                                                                                        // the hedgehog's reaction is not restarted while
                                                                                                        // another animation set remains on the track, even
                                                                                                        // though the timer keeps running.
                                                                                                        if (!f_CheckIfAnimalAnimationEquals(0, "0_Shampoo_1") && f_CheckifAnimationSingle(0))   {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Shampoo_0", false);
                                                                                                                                                                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Shampoo_1", true, 0);
                                                                                                        }

                                                                                                        // The held shampoo's skeleton plays "1" once and
                                                                                                        // then loops "2" while touching. The same
                                                                                                        // single-animation guard as the hedgehog's keeps the
                                                                                                        // one-shot from restarting each frame.
                                                                                                        if (!f_CheckIfItemAnimationEquals(C_Enums.Item.Shampoo, 0, "2") && f_CheckIfItemAnimationSingle(C_Enums.Item.Shampoo, 0))    {   f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Shampoo).state.SetAnimation(0, "1", false);
                                                                                                                                                                                                        f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Shampoo).state.AddAnimation(0, "2", true, 0);
                                                                                                        }
                                                                                                    } else {    if (f_GetTransform().Find("ParticlesFoam").GetComponent<ParticleSystem>().isPlaying)    { f_GetTransform().Find("ParticlesFoam").GetComponent<ParticleSystem>().Stop(); }
                                                                                                                // On completion the first entry of the base particle
                                                                                                                // list is also stopped, in addition to the foam
                                                                                                                // child. f_GetParticles() must hold at least one
                                                                                                                // element here, or indexing it throws.
                                                                                                                if (f_GetParticles()[0].isPlaying)  { f_GetParticles()[0].Stop(); }

                                                                                                                // The finished hedgehog plays "0_Shampoo_3" and
                                                                                                                // rests on "0_Idle_2", while the item's skeleton
                                                                                                                // plays "3" and returns to loop "0".
                                                                                                                if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_2") && f_CheckifAnimationSingle(0))   {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Shampoo_3", false);
                                                                                                                                                                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0);
                                                                                                        }

                                                                                                        if (!f_CheckIfItemAnimationEquals(C_Enums.Item.Shampoo, 0, "0") && f_CheckIfItemAnimationSingle(C_Enums.Item.Shampoo, 0))    {   f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Shampoo).state.SetAnimation(0, "3", false);
                                                                                                                                                                                                        f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Shampoo).state.AddAnimation(0, "0", true, 0);
                                                                                                        }
                                                                                                } if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl) { f_GetTaskBar().f_UpdateCompletedTasks(Mathf.InverseLerp(0f, 4f, f_GetCollideTimerMed()), false); }

                                                            } else {    if (f_GetCollideTimerMed() < 4) {   if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_1") && f_CheckifAnimationSingle(0))  {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Shampoo_2", false);
                                                                                                                                                                        // Away from the animal with the timer below 4, the
                                                                                                                                                                        // hedgehog returns through "0_Shampoo_2" to
                                                                                                                                                                        // "0_Idle_1", the post-comb idle. The shampoo's
                                                                                                                                                                        // progress is not reset, because the timer is left
                                                                                                                                                                        // as it is.
                                                                                                                                                                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_1", true, 0);
                                                                                        }
                                                                        } else {    if (C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_GetCompletedTasksNum() == tasksCompl) { C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar).f_UpdateCompletedTasks(); }

                                                                                    // With the timer at 4 or above and the shampoo task
                                                                                    // still current, the parameterless
                                                                                    // f_UpdateCompletedTasks overload is called. The
                                                                                    // hedgehog then shows the finished "0_Shampoo_3" to
                                                                                    // "0_Idle_2" sequence.
                                                                                    if (!f_CheckIfAnimalAnimationEquals(0, "0_Idle_2") && f_CheckifAnimationSingle(0))  {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Shampoo_3", false);
                                                                                                                                                                f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0);
                                                                                    }
                                                                        }

                                                                        // Both off-animal cases end by stopping the foam and
                                                                        // by returning the shampoo's skeleton through "3" to
                                                                        // its looping "0". The rest animation is guarded so
                                                                        // it starts only once.
                                                                        f_GetTransform().Find("ParticlesFoam").GetComponent<ParticleSystem>().Stop();

                                                                        if (!f_CheckIfItemAnimationEquals(C_Enums.Item.Shampoo, 0, "0") && f_CheckIfItemAnimationSingle(C_Enums.Item.Shampoo, 0))    {   f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Shampoo).state.SetAnimation(0, "3", false);
                                                                                                                                                                                        f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item.Shampoo).state.AddAnimation(0, "0", true, 0);
                                                                        }
                                                            }
                                                        }

    /// <summary>
    /// Drives the salve for either story, with storyType choosing the "0_" or "1_" animations and
    /// the array index. Contact requires both the "Animal" collider and f_CheckBounds passing with
    /// the values 0.2, 0.8, 0.1 and 0.9 for the mouse position. Moving outside that test counts as
    /// leaving the animal, even while the collider is still touched.
    /// </summary>
    public override void f_Salve(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl) {    if (f_CheckCollider(coll, "Animal") && f_CheckBounds(coll, mousePos, 0.2f, 0.8f, 0.1f, 0.9f))     {   if (f_GetCollideTimerMed() < 4) {   if (!f_GetAudioSourceMed().isPlaying && f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl) { f_GetAudioSourceMed().clip = C_Audio.f_GetFXAudioClip("Salve");
                                                                                                                                            f_GetAudioSourceMed().Play(); }

                                                                                                        // Each contact frame below 4 first makes every salve
                                                                                                        // renderer visible at alpha 0. It then raises them
                                                                                                        // to the progress alpha a few lines later. Within
                                                                                                        // one frame the net result is alpha InverseLerp(0,
                                                                                                        // 4, timer), for example 0.5 at timer 2.
                                                                                                        foreach (MeshRenderer _salve in coll.GetComponent<C_AnimalVetOffice>().f_GetSalveMeshRenderers())   {   _salve.material.color = new Color(1f, 1f, 1f, 0f);
                                                                                                                                                                                                _salve.gameObject.SetActive(true);
                                                                                                        }

                                                                                                        // The names are built by concatenation. With
                                                                                                        // storyType 1 and mm_SalveIdleStart[1] set to N, the
                                                                                                        // test is for "1_Idle_N", and a match starts
                                                                                                        // "1_Salve_0" followed by the looping "1_Salve_1".
                                                                                                        // On later frames the idle no longer matches, so
                                                                                                        // this runs once per contact.
                                                                                                        if (f_CheckIfAnimalAnimationEquals(0, storyType + "_Idle_" + mm_SalveIdleStart[storyType])) {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, storyType + "_Salve_0", false);
                                                                                                                                                                                        f_GetAnimalSkeletonAnimation().state.AddAnimation(0, storyType + "_Salve_1", true, 0);
                                                                                                        }

                                                                                                        // The timer rises at 1.33 units per second here as
                                                                                                        // well, reaching 4 in about 3 seconds of contact
                                                                                                        // within the bounds.
                                                                                                        f_SetColliderTimerMed(f_GetCollideTimerMed() + Time.deltaTime * 1.33f);
                                                                                                        // The fade uses InverseLerp(0, 4, timer), the
                                                                                                        // opposite direction to the comb's leaves. The salve
                                                                                                        // therefore appears from alpha 0 at timer 0 up to
                                                                                                        // alpha 1 at timer 4.
                                                                                                        foreach (MeshRenderer _salve in coll.GetComponent<C_AnimalVetOffice>().f_GetSalveMeshRenderers())   { _salve.material.color = new Color(1f, 1f, 1f, Mathf.InverseLerp(0f, 4f, f_GetCollideTimerMed())); }
                                                                } else {    if (!f_CheckIfAnimalAnimationEquals(0, storyType + "_Idle_" + mm_SalveIdleEnd[storyType]) && !f_CheckIfAnimalAnimationEquals(0, storyType + "_Salve_3"))    {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, storyType + "_Salve_3", false);
                                                                                                                                                                                                                    // At 4 or above, "_Salve_3" plays once and then the
                                                                                                                                                                                                                    // story's end idle loops. The "skinChange" event
                                                                                                                                                                                                                    // inside that animation is what swaps the skin, in
                                                                                                                                                                                                                    // OnEvent.
                                                                                                                                                                                                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, storyType + "_Idle_" + mm_SalveIdleEnd[storyType], true, 0);
                                                                            }
                                                                        } if (f_GetTaskBar().f_GetCompletedTasksNum() == tasksCompl) { f_GetTaskBar().f_UpdateCompletedTasks(Mathf.InverseLerp(0f, 4f, f_GetCollideTimerMed()), false); }

                                                        } else {    if (f_GetCollideTimerMed() < 4) {   if (!f_CheckIfAnimalAnimationEquals(0, storyType + "_Idle_" + mm_SalveIdleStart[storyType]) && !f_CheckIfAnimalAnimationEquals(0, storyType + "_Salve_2"))   {  f_GetAnimalSkeletonAnimation().state.SetAnimation(0, storyType + "_Salve_2", false);
                                                                                                                                                                                                                    // Leaving the animal or the bounds before completion
                                                                                                                                                                                                                    // rewinds through "_Salve_2" to the story's start
                                                                                                                                                                                                                    // idle. The already visible salve alpha is left
                                                                                                                                                                                                                    // where it was.
                                                                                                                                                                                                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, storyType + "_Idle_" + mm_SalveIdleStart[storyType], true, 0);
                                                                        }
                                                                    } else {    if (!f_CheckIfAnimalAnimationEquals(0, storyType + "_Idle_" + mm_SalveIdleEnd[storyType]) && !f_CheckIfAnimalAnimationEquals(0, storyType + "_Salve_3"))    {   f_GetAnimalSkeletonAnimation().state.SetAnimation(0, storyType + "_Salve_3", false);
                                                                                                                                                                                                                    // Leaving after completion shows the same finished
                                                                                                                                                                                                                    // sequence as completing on contact. This covers
                                                                                                                                                                                                                    // drops where the last frame was outside the bounds.
                                                                                                                                                                                                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, storyType + "_Idle_" + mm_SalveIdleEnd[storyType], true, 0);
                                                                        }
                                                                    }
                                                }
                                            }

    /// <summary>
    /// The mouse's world point is taken from the main camera and raised by 0.15 on y before
    /// testing, so placement is judged slightly above the cursor. The five f_CheckBounds regions
    /// are checked in a fixed order: patch 2, then 0, 3, 1 and 4. f_GetHedgehogPatches() must
    /// therefore hold at least five objects.
    /// </summary>
    public bool f_CheckHedgehogPatches()    {   Vector2 mousePosition = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y + 0.15f);

                                                // A region only counts while its patch is still
                                                // hidden. If regions overlap and the first one's
                                                // patch is already shown, the test falls through to
                                                // the next region. At most one patch is activated
                                                // per call, because each success returns at once.
                                                if (f_CheckBounds(f_GetCollider(), mousePosition, 0.35f, 0.7f, 0.7f, 0.9f) && !f_GetHedgehogPatches()[2].activeInHierarchy)   { C_Audio.f_PlayFX("Patch");
                                                                                                                                                                f_GetHedgehogPatches()[2].SetActive(true);
                                                                                                                                                                return true;
                                                } else if (f_CheckBounds(f_GetCollider(), mousePosition, 0.25f, 0.45f, 0.5f, 0.65f) && !f_GetHedgehogPatches()[0].activeInHierarchy)   { C_Audio.f_PlayFX("Patch");
                                                                                                                                                                        // Each success repeats the same three steps: play
                                                                                                                                                                        // the "Patch" sound, show the patch for that region,
                                                                                                                                                                        // and return true. The index paired with each region
                                                                                                                                                                        // is fixed here and is not the region's position in
                                                                                                                                                                        // the chain.
                                                                                                                                                                        f_GetHedgehogPatches()[0].SetActive(true);
                                                                                                                                                                        return true;
                                                }  else if (f_CheckBounds(f_GetCollider(), mousePosition, 0.55f, 0.75f, 0.5f, 0.65f) && !f_GetHedgehogPatches()[3].activeInHierarchy)  { C_Audio.f_PlayFX("Patch");
                                                                                                                                                                        f_GetHedgehogPatches()[3].SetActive(true);
                                                                                                                                                                        return true;
                                                } else if (f_CheckBounds(f_GetCollider(), mousePosition, 0.25f, 0.45f, 0.25f, 0.4f) && !f_GetHedgehogPatches()[1].activeInHierarchy)  { C_Audio.f_PlayFX("Patch");
                                                                                                                                                                        f_GetHedgehogPatches()[1].SetActive(true);
                                                                                                                                                                        return true;
                                                } else if (f_CheckBounds(f_GetCollider(), mousePosition, 0.55f, 0.75f, 0.25f, 0.4f) && !f_GetHedgehogPatches()[4].activeInHierarchy)  { C_Audio.f_PlayFX("Patch");
                                                                                                                                                                        f_GetHedgehogPatches()[4].SetActive(true);
                                                                                                                                                                        return true;
                                                } return false;
                                            }

    /// <summary>
    /// Uses activeInHierarchy, so a patch whose parent is inactive counts as hidden. An empty patch
    /// array makes this return true.
    /// </summary>
    public bool f_CheckIfAllPatchesActive() {   foreach (GameObject _tempPatchObject in f_GetHedgehogPatches()) { if (!_tempPatchObject.activeInHierarchy) { return false; } }
                                                return true; 
                                            }

    public int f_GetNumberOfActivePatches() {   int num = 0;

                                                // Counts patches the same way as
                                                // f_CheckIfAllPatchesActive. The patch branch uses
                                                // this count after placement, so it is at least 1
                                                // there and the float argument starts at 0.2.
                                                for (int i = 0; i < f_GetHedgehogPatches().Length; i++) { if (f_GetHedgehogPatches()[i].activeInHierarchy) { num += 1; } }
                                                return num;
                                            }

    /// <summary>
    /// Receives Spine events from the hedgehog's animations. Every branch runs only while
    /// f_GetPlayVoiceState() returns true, including the "skinChange" swap to skin "0" after
    /// "0_Salve_3" and to skin "2" after "1_Salve_3". Most event names are passed unchanged as
    /// voice clip names with the animal type. "tweezers" plays a sound effect instead, and unknown
    /// names are ignored.
    /// </summary>
    public override void OnEvent(TrackEntry trackEntry, Spine.Event e) { if (f_GetPlayVoiceState())           {   if (e.Data.Name == "skinChange")        { if (trackEntry.Animation.Name == "0_Salve_3")     { f_GetAnimalSkeletonAnimation().skeleton.SetSkin("0"); }
                                                                                                                                                         else if (trackEntry.Animation.Name == "1_Salve_3") { f_GetAnimalSkeletonAnimation().skeleton.SetSkin("2"); }
                                                                                                        } else if (e.Data.Name == "shampoo")        { C_Audio.f_PlayVC("shampoo", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "sighIdle")       { C_Audio.f_PlayVC("sighIdle", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "sighSting")      { C_Audio.f_PlayVC("sighSting", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "sighSalve")      { C_Audio.f_PlayVC("sighSalve", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "taste")          { C_Audio.f_PlayVC("taste", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "grumble")        { C_Audio.f_PlayVC("grumble", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "turn")           { C_Audio.f_PlayVC("turn", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "turnGrumble")    { C_Audio.f_PlayVC("turnGrumble", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "eat")            { C_Audio.f_PlayVC("eat", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "cry")            { C_Audio.f_PlayVC("cry", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "happy1")         { C_Audio.f_PlayVC("happy1", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "ouchSting")      { C_Audio.f_PlayVC("ouchSting", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "nose")           { C_Audio.f_PlayVC("nose", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "happy2")         { C_Audio.f_PlayVC("happy2", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "hop")            { C_Audio.f_PlayVC("hop", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "scratch")        { C_Audio.f_PlayVC("scratch", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "end")            { C_Audio.f_PlayVC("end", f_GetAnimalType(), false);
                                                                        } else if (e.Data.Name == "tweezers")       { C_Audio.f_PlayFX("tweezers");
                                                                        }
                                                            }
                                                        }

    /// <summary>
    /// These three track callbacks are overridden with empty bodies, so the hedgehog does nothing
    /// when an animation starts, is interrupted or completes.
    /// </summary>
    public override void StateOnStart(TrackEntry trackEntry) {}
    public override void StateOnInterrupt(TrackEntry trackEntry) {}
    public override void StateOnComplete(TrackEntry trackEntry) {}
}
