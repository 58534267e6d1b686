/*
 * Runs the drag-and-drop medicine chest for the vet-office scene. The chest gets four items chosen
 * by the current animal and mission type. The player picks one with a 2D point hit test, carries
 * it at a small offset and drops it on the animal or somewhere else. One counter, m_stepNum, keys
 * three parallel tables by animal, mission type and step: which item type may be picked, which
 * slot pulses as a hint, and which steps send the used item back to the chest after a transition.
 * Picks, carries and releases go to the current animal from mc_CharactersOffice, while
 * f_ReturnToStart takes the item back either at once or through the setTransitionPause coroutine,
 * which waits for a Spine track to finish before it advances the step, updates the task bar and
 * can move the scene on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;

/// <summary>
/// Overrides the start, reset, pick, carry, drop and return hooks of C_ObjectsDragContainer. The
/// base accessors f_SetTempObject, f_GetTempObject, f_ClearTempObject and f_SetCarryingState hold
/// the item currently in hand, and this class adds the per-animal, per-mission, per-step rules on
/// top of them.
/// </summary>
public class C_MedicineChestContainer : C_ObjectsDragContainer
{
    /// <summary>
    /// Chest slots in display order. f_FillChest writes entry i of f_GetItemsSet into slot i, so
    /// this array needs at least four entries, the length of every set returned there.
    /// f_ResetContainer and f_SetPulsingItem walk the whole array.
    /// </summary>
    [SerializeField]
    private C_MedicineChestItem[] mmc_MedicineChestItem;
    /// <summary>
    /// Gives the animal for the current scene through
    /// f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()). Every pick, carry and release is forwarded
    /// to that animal, and f_ReturnToStart reads and sets that animal's Spine animation state
    /// directly.
    /// </summary>
    [SerializeField]
    private C_CharactersOffice mc_CharactersOffice;
    /// <summary>
    /// f_ResetContainer stops this source, clears its clip and sets its volume back to 1. Otherwise
    /// the class only hands it out through f_GetAudioSource, so other code chooses what it plays.
    /// </summary>
    [SerializeField]
    private AudioSource mh_objAudioSource;

    /// <summary>
    /// True from a call to either f_SetTransitionPause overload until the awaited Spine track entry
    /// completes. While it is set, a drop on the animal counts as a miss in f_CheckIfMatches.
    /// f_CheckBeforePick also refuses type 20 in fox diary steps 2 to 4 and type 23 in rabbit diary
    /// steps 2 to 4.
    /// </summary>
    private bool m_isInTransition;
    /// <summary>
    /// Position inside the current animal's mission, and the key for the pick, pulse and return
    /// tables. It rises by one at the end of setTransitionPause when isUpdateStep is true, can be
    /// set directly with f_SetStepNum, and is zeroed on reset. Past a table's last case,
    /// f_CheckBeforePick refuses every item and f_GetItemToPulse keeps returning the final item.
    /// </summary>
    private int m_stepNum;
    /// <summary>
    /// f_SetCollideTimer keeps this at zero or above. It is zeroed on reset and whenever a
    /// transition wait ends. This class only stores it; other code uses it through the getter and
    /// setter.
    /// </summary>
    private float m_colideTimer;
    /// <summary>
    /// Stored without clamping by f_SetCollideRelease, read back through f_GetCollideRelise and
    /// zeroed on reset.
    /// </summary>
    private float m_collideRelease;
    /// <summary>
    /// While true, f_CarryObject stops moving the item, and f_CheckOnCarrying and f_CheckIfMatches
    /// send nothing to the animal. f_CheckIfMatches clears it at its end, so the flag lasts at most
    /// until the next drop.
    /// </summary>
    private bool m_isReleased;

    public override void f_StartContainer()
    {
        base.f_StartContainer();
    }
    /// <summary>
    /// Puts the container back to its state before the first pick. The base reset runs first. Then
    /// the held item is dropped from the temp slot, the step, timers and flags go to zero or false,
    /// and the audio source is silenced.
    /// </summary>
    public override void f_ResetContainer()
    {
        base.f_ResetContainer();

        this.f_ClearTempObject();
        // Zeroing the step sends all three step tables back to their first case, so the first slot
        // hint and the first allowed pick match a fresh mission.
        this.m_stepNum = 0;
        this.m_colideTimer = 0.0f;
        this.m_collideRelease = 0.0f;
        // Clearing the transition flag here, and not only at the end of the coroutine, means any
        // transition still in progress no longer blocks drops after a reset.
        this.m_isInTransition = false;
        this.m_isReleased = false;
        // Stop, clip removal and volume 1 together undo whatever another component set up through
        // f_GetAudioSource.
        this.mh_objAudioSource.Stop();
        this.mh_objAudioSource.clip = null;
        this.mh_objAudioSource.volume = 1.0f;

        // Each slot stops pulsing and gets unit scale, zero local position and no rotation.
        // f_ReturnToStart leaves a used item collapsed to scale (0, 0, 1) at its slot origin, and
        // this loop writes those values back for every slot.
        foreach (C_MedicineChestItem item in this.mmc_MedicineChestItem)
        {
            item.f_InteruptPulsing();
            item.f_GetTansform().localScale = Vector3.one;
            item.f_GetTansform().localPosition = Vector3.zero;
            item.f_GetTansform().localRotation = Quaternion.identity;
            // The sprite renderer's transform is a child with its own rotation, and
            // f_ReturnToStart resets it apart from the item transform, so it is reset here as
            // well.
            item.f_GetSpriteRenderer().transform.localRotation = Quaternion.identity;
        }
    }
    /// <summary>
    /// Looked up from C_UIPanel on every call. setTransitionPause uses it to report progress.
    /// </summary>
    public C_UIElement f_GetTaskBar()
    {
        return C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar);
    }
    public int f_GetStepNum()
    {
        return this.m_stepNum;
    }
    /// <summary>
    /// No range check. A step outside a table's cases makes f_CheckBeforePick false for every item
    /// and makes f_GetItemToPulse return that mission's last item until the step changes again.
    /// </summary>
    public void f_SetStepNum(int step)
    {
        this.m_stepNum = step;
    }
    public bool f_GetIsInTransition()
    {
        return this.m_isInTransition;
    }
    /// <summary>
    /// Chooses the four items for the chest from the current animal and its mission type: 0 is the
    /// register mission and 1 the diary mission, as the inline comments mark. A new array is built
    /// on every call. Here the animal index is cast to C_Enums.Animal, while the other tables in
    /// this class switch on the raw integer 0 to 6 with name comments.
    /// </summary>
    public C_Enums.Item[] f_GetItemsSet()
    {
        switch ((C_Enums.Animal)C_GameScenes.f_GetCurrentAnimal())
        {
            case C_Enums.Animal.Fox:
                {
                    // The mission type is looked up for the same animal index. Any value other
                    // than 0 or 1 leaves the inner switch, breaks out and falls through to the
                    // default set at the end of the method.
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0:
                            // Example: fox register gives slots 0 to 3 Napkins, Thermometer,
                            // Mixture and NasalDrops, in that order, through f_FillChest.
                            return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Thermometer, C_Enums.Item.Mixture, C_Enums.Item.NasalDrops };// register 
                        case 1:
                            return new C_Enums.Item[] { C_Enums.Item.Mixture, C_Enums.Item.Water, C_Enums.Item.Candy, C_Enums.Item.Apple };// diary 
                    }
                    break;
                }
            case C_Enums.Animal.Bat:
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0:
                            return new C_Enums.Item[] { C_Enums.Item.Cotton, C_Enums.Item.Syringe, C_Enums.Item.Needle, C_Enums.Item.Apple };// register
                        case 1:
                            return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Thermometer, C_Enums.Item.Mixture, C_Enums.Item.NasalDrops };// diary
                    }
                    break;
                }
            case C_Enums.Animal.Hedgehog:
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0:
                            return new C_Enums.Item[] { C_Enums.Item.Comb, C_Enums.Item.Shampoo, C_Enums.Item.Salve, C_Enums.Item.Pear };// register
                        case 1:
                            return new C_Enums.Item[] { C_Enums.Item.Tweezers, C_Enums.Item.Salve, C_Enums.Item.Patch, C_Enums.Item.Pear };// diary
                    }
                    break;
                }
            case C_Enums.Animal.Mole:
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0:
                            return new C_Enums.Item[] { C_Enums.Item.Thermometer, C_Enums.Item.Compress, C_Enums.Item.Water, C_Enums.Item.Suncream };// register
                        case 1:
                            return new C_Enums.Item[] { C_Enums.Item.Compress, C_Enums.Item.Mixture, C_Enums.Item.Bandage, C_Enums.Item.Candy };// diary
                    }
                    break;
                }
            case C_Enums.Animal.Owl:
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0:
                            return new C_Enums.Item[] { C_Enums.Item.Bandage, C_Enums.Item.Stethoscope, C_Enums.Item.Pillow, C_Enums.Item.Snail };// register
                        case 1:
                            return new C_Enums.Item[] { C_Enums.Item.Cotton, C_Enums.Item.Syringe, C_Enums.Item.Needle, C_Enums.Item.Thermometer };// diary
                    }
                    break;
                }
            case C_Enums.Animal.Rabbit:
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0:
                            return new C_Enums.Item[] { C_Enums.Item.Cotton, C_Enums.Item.Salve, C_Enums.Item.Patch, C_Enums.Item.Carrot };// register
                        case 1:
                            return new C_Enums.Item[] { C_Enums.Item.Mixture, C_Enums.Item.Water, C_Enums.Item.Carrot, C_Enums.Item.IceCream };// diary
                    }
                    break;
                }
            case C_Enums.Animal.Spider:
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0:
                            return new C_Enums.Item[] { C_Enums.Item.Bandage, C_Enums.Item.Tonometer, C_Enums.Item.Pillow, C_Enums.Item.Fly };// register
                        case 1:
                            return new C_Enums.Item[] { C_Enums.Item.Compress, C_Enums.Item.Bandage, C_Enums.Item.Tonometer, C_Enums.Item.Candy };// diary
                    }
                    break;
                }
        }
        // Reached when the animal or its mission type matches no case. Four Napkins keep
        // f_FillChest writing four slots with a single kind of item.
        return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins };
    }
    /// <summary>
    /// Writes set entry i into slot i as an int item type and activates the slot. f_GetItemsSet is
    /// called again on each loop test and each access. Since it depends only on the current animal
    /// and mission, it returns the same contents every time. Slots past the set length keep their
    /// previous item and active state.
    /// </summary>
    public void f_FillChest()
    {
        for(int i = 0; i < this.f_GetItemsSet().Length; i++)
        {
            this.mmc_MedicineChestItem[i].f_SetItem((int)this.f_GetItemsSet()[i]);
            this.mmc_MedicineChestItem[i].f_SetActive(true);
        }
    }

    /// <summary>
    /// Starts a drag. Physics2D.Raycast takes Vector2 values, so the pointer's z is dropped and
    /// Vector3.forward becomes the zero vector, which makes the cast a test for a collider under
    /// the pointer point. The item is taken only if that collider is tagged ChestItem and
    /// f_CheckBeforePick allows its type at the current step. A miss or a refused item changes
    /// nothing.
    /// </summary>
    public override void f_CheckObject(Vector3 mousePosition)
    {
        RaycastHit2D hit = Physics2D.Raycast(mousePosition, Vector3.forward);

        // The null check on the collider comes first, and the tag check comes before the component
        // lookup, so the pick rule is only asked about chest items.
        if (hit.collider && hit.collider.CompareTag("ChestItem") && this.f_CheckBeforePick(hit.collider.GetComponent<C_MedicineChestItem>().f_GetObjectType()))
        {
            // On success the item becomes the temp object and its type is copied to it. The PickUp
            // sound plays, carrying state is set, and f_CheckOnPick runs last, because it reads
            // the temp object stored here.
            this.f_SetTempObject(hit.collider.GetComponent<C_MedicineChestItem>());
            this.f_GetTempObject().f_SetObjectType(hit.collider.GetComponent<C_MedicineChestItem>().f_GetObjectType());
            C_Audio.f_PlayFX("PickUp");
            this.f_SetCarryingState(true);
            this.f_CheckOnPick();
        }
    }

    /// <summary>
    /// Says whether an item type may be picked now. The table is keyed by animal index (0 fox to 6
    /// spider, as the comments label them), mission type and m_stepNum. Each step allows one type,
    /// or two in the fox and rabbit diary cases. Any animal, mission or step not listed returns
    /// false. Consecutive steps can allow the same type, so one item can be used several times
    /// while the step advances. f_GetItemToPulse keeps a parallel table on the same keys.
    /// </summary>
    public bool f_CheckBeforePick(int itemType)
    {
        switch (C_GameScenes.f_GetCurrentAnimal())
        {
            case 0: //fox
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Example: at step 0 or 1 only type 0 passes, so
                                // f_CheckBeforePick(0) is true and f_CheckBeforePick(1) is false.
                                // At step 2 the answers swap. From step 5 on no case matches and
                                // every type is refused.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                    case 1:
                                        {
                                            if (itemType == 0)
                                                return true;
                                            break;
                                        }
                                    case 2:
                                        {
                                            if (itemType == 1)
                                                return true;
                                            break;
                                        }
                                    case 3:
                                        {
                                            if (itemType == 2)
                                                return true;
                                            break;
                                        }
                                    case 4:
                                        {
                                            if (itemType == 3)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                        case 1://diary
                            {
                                // Fox diary allows type 2, then type 4, then one of two types for
                                // steps 2 to 4.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            if (itemType == 2)
                                                return true;
                                            break;
                                        }
                                    case 1:
                                        {
                                            if (itemType == 4)
                                                return true;
                                            break;
                                        }
                                    case 2:
                                    case 3:
                                    case 4:
                                        {
                                            // && binds tighter than ||, so this reads as (type 20
                                            // and no transition running) or type 21. Example:
                                            // during a transition at step 3, type 20 is refused
                                            // and type 21 still passes. With no transition, both
                                            // pass.
                                            if (itemType == 20 && !this.m_isInTransition || itemType == 21)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                    }
                    break;
                }
            case 1: //bat
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Steps 1 and 2 share type 11 and steps 4 to 6 share type 20,
                                // which gives this mission seven steps. Step 7 and beyond refuse
                                // every item.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            if (itemType == 10)
                                                return true;
                                            break;
                                        }
                                    case 1:
                                    case 2:
                                        {
                                            if (itemType == 11)
                                                return true;
                                            break;
                                        }
                                    case 3:
                                        {
                                            if (itemType == 12)
                                                return true;
                                            break;
                                        }
                                    case 4:
                                    case 5:
                                    case 6:
                                        {
                                            if (itemType == 20)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                        case 1://diary
                            {
                                // Same pattern as the fox register table: types 0, 0, 1, 2 and 3
                                // for steps 0 to 4.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                    case 1:
                                        {
                                            if (itemType == 0)
                                                return true;
                                            break;
                                        }
                                    case 2:
                                        {
                                            if (itemType == 1)
                                                return true;
                                            break;
                                        }
                                    case 3:
                                        {
                                            if (itemType == 2)
                                                return true;
                                            break;
                                        }
                                    case 4:
                                        {
                                            if (itemType == 3)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                    }
                    break;
                }
            case 2: // hedgehog
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Steps 3 to 5 all allow type 22, so that item can be picked three
                                // times in a row as the step advances.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            if (itemType == 14)
                                                return true;
                                            break;
                                        }
                                    case 1:
                                        {
                                            if (itemType == 15)
                                                return true;
                                            break;
                                        }
                                    case 2:
                                        {
                                            if (itemType == 16)
                                                return true;
                                            break;
                                        }
                                    case 3:
                                    case 4:
                                    case 5:
                                        {
                                            if (itemType == 22)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                        case 1://diary
                            {
                                // The longest table here. Type 17 is allowed for steps 0 to 4,
                                // then 16 at step 5, 18 at step 6, and type 22 for steps 7 to 9,
                                // which makes ten steps in all.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        {
                                            if (itemType == 17)
                                                return true;
                                            break;
                                        }
                                    case 5:
                                        {
                                            if (itemType == 16)
                                                return true;
                                            break;
                                        }
                                    case 6:
                                        {
                                            if (itemType == 18)
                                                return true;
                                            break;
                                        }
                                    case 7:
                                    case 8:
                                    case 9:
                                        {
                                            if (itemType == 22)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                    }
                    break;
                }
            case 3: // mole
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // One type per step for steps 0 to 3, with no type repeated. Step
                                // 4 and beyond refuse everything.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            if (itemType == 1)
                                                return true;
                                            break;
                                        }
                                    case 1:
                                        {
                                            if (itemType == 8)
                                                return true;
                                            break;
                                        }
                                    case 2:
                                        {
                                            if (itemType == 4)
                                                return true;
                                            break;
                                        }
                                    case 3:
                                        {
                                            if (itemType == 13)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                        case 1://diary
                            {
                                // Also four steps: types 8, 2, 5 and then 21.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            if (itemType == 8)
                                                return true;
                                            break;
                                        }
                                    case 1:
                                        {
                                            if (itemType == 2)
                                                return true;
                                            break;
                                        }
                                    case 2:
                                        {
                                            if (itemType == 5)
                                                return true;
                                            break;
                                        }
                                    case 3:
                                        {
                                            if (itemType == 21)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                    }
                    break;
                }
            case 4: // owl
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Steps 2 and 3 share type 7. Step 4 allows type 25, which no
                                // other table in this method uses.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            if (itemType == 5)
                                                return true;
                                            break;
                                        }
                                    case 1:
                                        {
                                            if (itemType == 9)
                                                return true;
                                            break;
                                        }
                                    case 2:
                                    case 3:
                                        {
                                            if (itemType == 7)
                                                return true;
                                            break;
                                        }
                                    case 4:
                                        {
                                            if (itemType == 25)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                        case 1://diary
                            {
                                // Steps 0 to 3 follow the bat register pattern (10, 11, 11, 12),
                                // and step 4 then allows type 1.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            if (itemType == 10)
                                                return true;
                                            break;
                                        }
                                    case 1:
                                    case 2:
                                        {
                                            if (itemType == 11)
                                                return true;
                                            break;
                                        }
                                    case 3:
                                        {
                                            if (itemType == 12)
                                                return true;
                                            break;
                                        }
                                    case 4:
                                        {
                                            if (itemType == 1)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                    }
                    break;
                }
            case 5: // rabbit
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Types 10, 16 and 18 for steps 0 to 2, then type 23 for steps 3
                                // to 5.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            if (itemType == 10)
                                                return true;
                                            break;
                                        }
                                    case 1:
                                        {
                                            if (itemType == 16)
                                                return true;
                                            break;
                                        }
                                    case 2:
                                        {
                                            if (itemType == 18)
                                                return true;
                                            break;
                                        }
                                    case 3:
                                    case 4:
                                    case 5:
                                        {
                                            if (itemType == 23)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                        case 1://diary
                            {
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            if (itemType == 2)
                                                return true;
                                            break;
                                        }
                                    case 1:
                                        {
                                            if (itemType == 4)
                                                return true;
                                            break;
                                        }
                                    case 2:
                                    case 3:
                                    case 4:
                                        {
                                            // The parentheses make type 26 allowed at any time in
                                            // steps 2 to 4, and type 23 only while no transition
                                            // is running. Example: mid-transition at step 2,
                                            // f_CheckBeforePick(23) is false and
                                            // f_CheckBeforePick(26) is true.
                                            if (itemType == 26 || (itemType == 23 && !this.m_isInTransition))
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                    }
                    break;
                }
            case 6: // spider
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Steps 2 and 3 share type 7, and step 4 allows type 24.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            if (itemType == 5)
                                                return true;
                                            break;
                                        }
                                    case 1:
                                        {
                                            if (itemType == 6)
                                                return true;
                                            break;
                                        }
                                    case 2:
                                    case 3:
                                        {
                                            if (itemType == 7)
                                                return true;
                                            break;
                                        }
                                    case 4:
                                        {
                                            if (itemType == 24)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                        case 1://diary
                            {
                                // Four steps: types 8, 5, 6 and then 21.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            if (itemType == 8)
                                                return true;
                                            break;
                                        }
                                    case 1:
                                        {
                                            if (itemType == 5)
                                                return true;
                                            break;
                                        }
                                    case 2:
                                        {
                                            if (itemType == 6)
                                                return true;
                                            break;
                                        }
                                    case 3:
                                        {
                                            if (itemType == 21)
                                                return true;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            }
                    }
                    break;
                }
        }
        // Reached when the animal index is outside 0 to 6 or when an inner switch found no
        // matching case.
        return false;
    }

    /// <summary>
    /// Runs right after a successful pick and relies on f_CheckObject having stored the temp object
    /// and its type. It stops the slot's hint pulse, turns the item to the pose f_RotateItem gives
    /// its type, and tells the current animal an item was taken.
    /// </summary>
    public void f_CheckOnPick()
    {
        this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_InteruptPulsing();
        this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_RotateItem((C_Enums.Item)this.f_GetTempObject().f_GetObjectType());
        this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_PickItem();
    }
    /// <summary>
    /// Moves the held item to the pointer shifted by a per-type offset, and hit-tests at the same
    /// shifted point, so the collider the animal is told about matches where the item is drawn.
    /// Type 2 moves 0.3 left; every other type moves 0.15 up. Example: with the pointer at (1, 2,
    /// 0), type 2 sits at (0.7, 2, 0) and any other type at (1, 2.15, 0). Nothing moves while
    /// m_isReleased is true.
    /// </summary>
    public override void f_CarryObject(Vector3 mousePosition)
    {
        if (!this.m_isReleased)
        {
            switch (this.f_GetTempObject().f_GetObjectType())
            {
                case 2:
                    {
                        base.f_CarryObject(new Vector3(mousePosition.x - 0.3f, mousePosition.y + 0.0f, mousePosition.z));
                        // Same zero-direction point test as in f_CheckObject. With nothing under
                        // the point, the collider is null and is passed on as null.
                        RaycastHit2D hit = Physics2D.Raycast(new Vector3(mousePosition.x - 0.3f, mousePosition.y + 0.0f, mousePosition.z), Vector3.forward);
                        this.f_CheckOnCarrying(hit.collider, new Vector3(mousePosition.x - 0.3f, mousePosition.y + 0.0f, mousePosition.z));
                        break;
                    }
                default:
                    {
                        // The default offset applies to every type except 2, including types that
                        // have no chest slot in the current set.
                        base.f_CarryObject(new Vector3(mousePosition.x + 0.0f, mousePosition.y + 0.15f, mousePosition.z));
                        RaycastHit2D hit = Physics2D.Raycast(new Vector3(mousePosition.x + 0.0f, mousePosition.y + 0.15f, mousePosition.z), Vector3.forward);
                        this.f_CheckOnCarrying(hit.collider, new Vector3(mousePosition.x + 0.0f, mousePosition.y + 0.15f, mousePosition.z));
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Forwards the hit collider, which may be null, and the offset position to the current animal
    /// on each carry call. The m_isReleased test repeats the one in f_CarryObject, so a direct call
    /// follows the same rule.
    /// </summary>
    public void f_CheckOnCarrying(Collider2D coll, Vector3 mousePosition)
    {
        if (!this.m_isReleased)
        {
            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_CarryingItem(coll,mousePosition);
        }
    }

    /// <summary>
    /// Ends a drag, using the same per-type offsets as f_CarryObject. A drop on a collider tagged
    /// Animal counts as a hit only when no transition is running. Any other drop, including every
    /// drop during a transition, is reported as a release without a collider on the current animal.
    /// If m_isReleased was already true, no release is sent. The flag is cleared last in every
    /// case.
    /// </summary>
    public override void f_CheckIfMatches(Vector3 mousePosition)
    {
        if (!this.m_isReleased)
        {
            switch (this.f_GetTempObject().f_GetObjectType())
            {
                case 2:
                    {
                        RaycastHit2D hit = Physics2D.Raycast(new Vector3(mousePosition.x - 0.3f, mousePosition.y + 0.0f, mousePosition.z), Vector3.forward);
                        // The transition test sits in the same condition as the tag test. A drop
                        // on the animal mid-transition therefore takes the else path, with false,
                        // and is not ignored.
                        if (hit.collider && hit.collider.CompareTag("Animal") && !this.m_isInTransition)
                        {
                            this.f_UseMedicine(hit.collider.GetComponent<C_AnimalVetOffice>(), true);
                        }
                        else
                        {
                            this.f_UseMedicine(this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).GetComponent<C_AnimalVetOffice>(), false);
                        }

                        break;
                    }
                default:
                    {
                        RaycastHit2D hit = Physics2D.Raycast(new Vector3(mousePosition.x + 0.0f, mousePosition.y + 0.15f, mousePosition.z), Vector3.forward);
                        if (hit.collider && hit.collider.CompareTag("Animal") && !this.m_isInTransition)
                        {
                            this.f_UseMedicine(hit.collider.GetComponent<C_AnimalVetOffice>(), true);
                        }
                        else
                        {
                            this.f_UseMedicine(this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).GetComponent<C_AnimalVetOffice>(), false);
                        }
                        break;
                    }
            }
        }
        // Outside the guard, so a drop made while released still clears the flag and the next drag
        // is not blocked.
        this.f_SetReleasedState(false);
    }
    /// <summary>
    /// True when the held item has the given type and either step equals m_stepNum or step is -1,
    /// which accepts any step. Example: holding type 4 at step 1, f_CheckPair(item 4, 1) and
    /// f_CheckPair(item 4, -1) are true and f_CheckPair(item 4, 2) is false. It reads the temp
    /// object, so an item must be in hand.
    /// </summary>
    public bool f_CheckPair(C_Enums.Item item, int step)
    {
        if ((this.f_GetTempObject().f_GetObjectType() == (int)item && this.m_stepNum == step) || (this.f_GetTempObject().f_GetObjectType() == (int)item && step == -1))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Passes the drop to the current animal's f_ReleaseItem with a flag saying whether an Animal
    /// collider was hit. What the drop then does is up to f_ReleaseItem.
    /// </summary>
    public void f_UseMedicine(C_AnimalVetOffice animal, bool isWithCollider)
    {
        this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_ReleaseItem(isWithCollider);
    }

    /// <summary>
    /// Starts the hint pulse on the first slot whose item type equals f_GetItemToPulse for the
    /// current step, then stops looking, so only one slot pulses. If no slot holds that type,
    /// nothing pulses. Example: at fox diary step 1, the slot holding Water pulses.
    /// </summary>
    public void f_SetPulsingItem()
    {
        foreach (C_MedicineChestItem item in this.mmc_MedicineChestItem)
        {
            if (item.f_GetObjectType() == (int)this.f_GetItemToPulse())
            {
                item.f_PulsingAnimation();
                break;
            }
        }
    }

    /// <summary>
    /// Returns the item to hint at, from a table on the same keys as f_CheckBeforePick. Past the
    /// last listed step, each mission's default repeats its final item, so the hint keeps pointing
    /// at it. Only an animal outside 0 to 6, or a mission type other than 0 or 1, reaches the
    /// Napkins fallback at the end.
    /// </summary>
    public C_Enums.Item f_GetItemToPulse()
    {
        switch (C_GameScenes.f_GetCurrentAnimal())
        {
            case 0: //fox
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Steps 0 and 1 both hint Napkins, and steps 2 to 4 hint
                                // Thermometer, Mixture and NasalDrops. Any higher step also gets
                                // NasalDrops.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                    case 1:
                                        {
                                            return C_Enums.Item.Napkins;
                                        }
                                    case 2:
                                        {
                                            return C_Enums.Item.Thermometer;
                                        }
                                    case 3:
                                        {
                                            return C_Enums.Item.Mixture;
                                        }
                                    case 4:
                                        {
                                            return C_Enums.Item.NasalDrops;
                                        }
                                    default:
                                        return C_Enums.Item.NasalDrops;
                                }
                            }
                        case 1://diary
                            {
                                // Mixture at step 0, Water at step 1, and Apple for step 2 and
                                // every later step.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            return C_Enums.Item.Mixture;
                                        }
                                    case 1:
                                        {
                                            return C_Enums.Item.Water;
                                        }
                                    case 2:
                                    case 3:
                                    case 4:
                                        {
                                            return C_Enums.Item.Apple;
                                        }
                                    default:
                                        return C_Enums.Item.Apple;

                                }
                            }
                    }
                    // Reached only when the mission type is neither 0 nor 1, because every inner
                    // branch above returns.
                    break;
                }
            case 1: //bat
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Cotton, then Syringe for steps 1 and 2, Needle at step 3, and
                                // Apple from step 4 on.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            return C_Enums.Item.Cotton;
                                        }
                                    case 1:
                                    case 2:
                                        {
                                            return C_Enums.Item.Syringe;
                                        }
                                    case 3:
                                        {
                                            return C_Enums.Item.Needle;
                                        }
                                    case 4:
                                    case 5:
                                    case 6:
                                        {
                                            return C_Enums.Item.Apple;
                                        }
                                    default:
                                        return C_Enums.Item.Apple;
                                }

                            }
                        case 1://diary
                            {
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                    case 1:
                                        {
                                            return C_Enums.Item.Napkins;
                                        }
                                    case 2:
                                        {
                                            return C_Enums.Item.Thermometer;
                                        }
                                    case 3:
                                        {
                                            return C_Enums.Item.Mixture;
                                        }
                                    case 4:
                                        {
                                            return C_Enums.Item.NasalDrops;
                                        }
                                    default:
                                        return C_Enums.Item.NasalDrops;

                                }
                            }
                    }
                    break;
                }
            case 2: // hedgehog
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // One hint per step for steps 0 to 2, then Pear from step 3 on.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            return C_Enums.Item.Comb;
                                        }
                                    case 1:
                                        {
                                            return C_Enums.Item.Shampoo;
                                        }
                                    case 2:
                                        {
                                            return C_Enums.Item.Salve;
                                        }
                                    case 3:
                                    case 4:
                                    case 5:
                                        {
                                            return C_Enums.Item.Pear;
                                        }
                                    default:
                                        return C_Enums.Item.Pear;

                                }
                            }
                        case 1://diary
                            {
                                // Tweezers is hinted for five steps in a row, then Salve and
                                // Patch, then Pear from step 7 on.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        {
                                            return C_Enums.Item.Tweezers;
                                        }
                                    case 5:
                                        {
                                            return C_Enums.Item.Salve;
                                        }
                                    case 6:
                                        {
                                            return C_Enums.Item.Patch;
                                        }
                                    case 7:
                                    case 8:
                                    case 9:
                                        {
                                            return C_Enums.Item.Pear;
                                        }
                                    default:
                                        return C_Enums.Item.Pear;

                                }
                            }
                    }
                    break;
                }
            case 3: // mole
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Thermometer, Compress, Water and Suncream for steps 0 to 3.
                                // Later steps keep Suncream.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            return C_Enums.Item.Thermometer;
                                        }
                                    case 1:
                                        {
                                            return C_Enums.Item.Compress;
                                        }
                                    case 2:
                                        {
                                            return C_Enums.Item.Water;
                                        }
                                    case 3:
                                        {
                                            return C_Enums.Item.Suncream;
                                        }
                                    default:
                                        return C_Enums.Item.Suncream;

                                }
                            }
                        case 1://diary
                            {
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            return C_Enums.Item.Compress;
                                        }
                                    case 1:
                                        {
                                            return C_Enums.Item.Mixture;
                                        }
                                    case 2:
                                        {
                                            return C_Enums.Item.Bandage;
                                        }
                                    case 3:
                                        {
                                            return C_Enums.Item.Candy;
                                        }
                                    default:
                                        return C_Enums.Item.Candy;

                                }
                            }
                    }
                    break;
                }
            case 4: // owl
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Pillow covers steps 2 and 3, and Snail is hinted from step 4 on.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            return C_Enums.Item.Bandage;
                                        }
                                    case 1:
                                        {
                                            return C_Enums.Item.Stethoscope;
                                        }
                                    case 2:
                                    case 3:
                                        {
                                            return C_Enums.Item.Pillow;
                                        }
                                    case 4:
                                        {
                                            return C_Enums.Item.Snail;
                                        }
                                    default:
                                        return C_Enums.Item.Snail;
                                }
                            }
                        case 1://diary
                            {
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            return C_Enums.Item.Cotton;
                                        }
                                    case 1:
                                    case 2:
                                        {
                                            return C_Enums.Item.Syringe;
                                        }
                                    case 3:
                                        {
                                            return C_Enums.Item.Needle;
                                        }
                                    case 4:
                                        {
                                            return C_Enums.Item.Thermometer;
                                        }
                                    default:
                                        return C_Enums.Item.Thermometer;
                                }
                            }
                    }
                    break;
                }
            case 5: // rabbit
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Cotton, Salve and Patch for steps 0 to 2, then Carrot from step
                                // 3 on.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            return C_Enums.Item.Cotton;
                                        }
                                    case 1:
                                        {
                                            return C_Enums.Item.Salve;
                                        }
                                    case 2:
                                        {
                                            return C_Enums.Item.Patch;
                                        }
                                    case 3:
                                    case 4:
                                    case 5:
                                        {
                                            return C_Enums.Item.Carrot;
                                        }
                                    default:
                                        return C_Enums.Item.Carrot;
                                }
                            }
                        case 1://diary
                            {
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            return C_Enums.Item.Mixture;
                                        }
                                    case 1:
                                        {
                                            return C_Enums.Item.Water;
                                        }
                                    case 2:
                                    case 3:
                                    case 4:
                                        {
                                            return C_Enums.Item.Carrot;
                                        }
                                    default:
                                        return C_Enums.Item.Carrot;

                                }
                            }
                    }
                    break;
                }
            case 6: // spider
                {
                    switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                    {
                        case 0://register
                            {
                                // Pillow covers steps 2 and 3, and Fly is hinted from step 4 on.
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            return C_Enums.Item.Bandage;
                                        }
                                    case 1:
                                        {
                                            return C_Enums.Item.Tonometer;
                                        }
                                    case 2:
                                    case 3:
                                        {
                                            return C_Enums.Item.Pillow;
                                        }
                                    case 4:
                                        {
                                            return C_Enums.Item.Fly;
                                        }
                                    default:
                                        return C_Enums.Item.Fly;
                                }
                            }
                        case 1://diary
                            {
                                switch (this.m_stepNum)
                                {
                                    case 0:
                                        {
                                            return C_Enums.Item.Compress;
                                        }
                                    case 1:
                                        {
                                            return C_Enums.Item.Bandage;
                                        }
                                    case 2:
                                        {
                                            return C_Enums.Item.Tonometer;
                                        }
                                    case 3:
                                        {
                                            return C_Enums.Item.Candy;
                                        }
                                    default:
                                        return C_Enums.Item.Candy;
                                }
                            }
                    }
                    break;
                }
        }
        // Fallback for an animal index outside 0 to 6 or an unmatched mission type.
        return C_Enums.Item.Napkins;
    }
    /// <summary>
    /// Sets m_isInTransition at once, so drops on the animal stop counting, then starts
    /// setTransitionPause with the four values packed into one object array. The coroutine is
    /// started by its string name, so that method name must stay as written. This overload touches
    /// no chest item. A negative percentageCompleted means the task bar is left alone.
    /// </summary>
    public void f_SetTransitionPause(TrackEntry track, bool isUpdateStep, float percentageCompleted, bool isGoToClothes)
    {
        this.m_isInTransition = true;
        object[] parms = { track, isUpdateStep, percentageCompleted, isGoToClothes };
        this.StartCoroutine("setTransitionPause", parms);
    }
    /// <summary>
    /// Same as the four-value form, plus the item to hide now and to update, and possibly return,
    /// once the track completes. The fifth array element is what tells the coroutine to do that
    /// work.
    /// </summary>
    public void f_SetTransitionPause(TrackEntry track, bool isUpdateStep, float percentageCompleted, bool isGoToClothes, C_MedicineChestItem tempObject)
    {
        this.m_isInTransition = true;
        object[] parms = { track, isUpdateStep, percentageCompleted, isGoToClothes, tempObject };
        this.StartCoroutine("setTransitionPause", parms);
    }
    /// <summary>
    /// Runs the wait after a drop. With a fifth value it hides that item at once. It then waits for
    /// the Spine track entry to complete, clears the transition flag and the collide timer, updates
    /// the item and, at the steps listed for each mission, returns it. Last, it advances the step
    /// if asked, reports progress for a percentage of zero or more, and can move the scene on.
    /// Every step test below uses m_stepNum from before the increment.
    /// </summary>
    private IEnumerator setTransitionPause(object[] parms)
    {
        TrackEntry track = (TrackEntry)parms[0];
        bool isUpdateStep = (bool)parms[1];
        float percentageCompleted = (float)parms[2];
        bool isGoToClothes = (bool)parms[3];
        C_MedicineChestItem tempObject = null;
        // Array length is the only sign that the five-value overload was used, and the cast
        // expects element 4 to be a C_MedicineChestItem.
        if (parms.Length == 5)
        {
            tempObject = (C_MedicineChestItem)parms[4];
            tempObject.f_SetActive(false);
        }
        // WaitForSpineAnimationComplete resumes the coroutine when the given track entry
        // completes. Until then m_isInTransition stays true and picks that test it stay refused.
        yield return new WaitForSpineAnimationComplete(track);
        this.m_isInTransition = false;
        this.m_colideTimer = 0.0f;
        if(parms.Length == 5)
        {
            // The item is given the animal index, the mission type, its own type and the step from
            // before any increment.
            tempObject.f_UpdateItem(C_GameScenes.f_GetCurrentAnimal(), C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()), tempObject.f_GetObjectType(), this.m_stepNum);
            // Return table. For each mission, the listed steps send the item back through
            // f_ReturnItem, and any other step skips the call. Example: at fox register step 3 the
            // item is returned; at step 4, the last pick in that mission's table, it is not.
            switch (C_GameScenes.f_GetCurrentAnimal())
            {
                case 0: //fox
                    {
                        switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                        {
                            case 0://register
                                {
                                    switch (this.m_stepNum)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 1://diary
                                {
                                    switch (this.m_stepNum)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                case 1: //bat
                    {
                        switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                        {
                            case 0://register
                                {
                                    switch (this.m_stepNum)
                                    {
                                        // Steps 0 to 5 return the item. Step 6, the last of the
                                        // three steps that allow type 20 in the bat register pick
                                        // table, does not.
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                        case 5:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 1://diary
                                {
                                    switch (this.m_stepNum)
                                    {
                                        // In the bat diary every step of its pick table, 0 to 4,
                                        // returns the item.
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                case 2: // hedgehog
                    {
                        switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                        {
                            case 0://register
                                {
                                    switch (this.m_stepNum)
                                    {
                                        // Hedgehog register returns at steps 0 to 4. Step 5, the
                                        // last of its type 22 steps, does not.
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 1://diary
                                {
                                    switch (this.m_stepNum)
                                    {
                                        // All ten steps of the hedgehog diary pick table return
                                        // the item.
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                        case 9:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                case 3: // mole
                    {
                        switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                        {
                            case 0://register
                                {
                                    // Mole register and diary both return at steps 0 to 3, which
                                    // covers each step of their pick tables.
                                    switch (this.m_stepNum)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 1://diary
                                {
                                    switch (this.m_stepNum)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                case 4: // owl
                    {
                        switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                        {
                            case 0://register
                                {
                                    // Owl register and diary return at steps 0 to 3. Step 4 is
                                    // left out in both.
                                    switch (this.m_stepNum)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 1://diary
                                {
                                    switch (this.m_stepNum)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                case 5: // rabbit
                    {
                        switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                        {
                            case 0://register
                                {
                                    // Rabbit register returns at steps 0 to 4, and the rabbit
                                    // diary below at steps 0 to 3.
                                    switch (this.m_stepNum)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 1://diary
                                {
                                    switch (this.m_stepNum)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                case 6: // spider
                    {
                        switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                        {
                            case 0://register
                                {
                                    // Spider register returns at steps 0 to 3, leaving out its
                                    // step 4. The spider diary returns at steps 0 to 3, each step
                                    // of its pick table.
                                    switch (this.m_stepNum)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                            case 1://diary
                                {
                                    switch (this.m_stepNum)
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                        case 3:
                                            {
                                                this.f_ReturnItem(tempObject.gameObject);
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                        break;
                    }
            }
        }
        // The step advances after the return decision, so the item is handled by the rules of the
        // step it was used at.
        if (isUpdateStep)
        {
            this.m_stepNum++;
        }
        // Negative values skip the task bar. Zero or more are passed on with true as the second
        // argument.
        if (percentageCompleted >= 0.0f)
        {
            this.f_GetTaskBar().f_UpdateCompletedTasks(percentageCompleted, true);
        }
        // Done last, after the step and the task bar are updated.
        if(isGoToClothes)
        {
            this.f_GoToClothes();
        }
    }
    /// <summary>
    /// Starts getClothes by its string name, so that coroutine's name must stay as written.
    /// </summary>
    public void f_GoToClothes()
    {
        this.StartCoroutine("getClothes");
    }
    private IEnumerator getClothes()
    {
        // yield return null resumes on the next frame, so the scene switches to its next step one
        // frame after this call, not inside setTransitionPause.
        yield return null;
        C_GameScenes.f_GetScene(C_GameScenes.f_GetCurrentMainScene()).f_SwitchToNextStep(true);
    }
    #region Move to start
    /// <summary>
    /// Takes the held item back to its chest slot. It first gives items 0 and 7 their own type
    /// again. For the types the inline comments mark as water, pear, apple and carrot, at certain
    /// animals and steps, it puts the animal into a one-shot hands clip followed by a looping idle,
    /// unless a drink or eat clip is already playing. Then it collapses the item, clears the temp
    /// object, and either returns the item now or hands off to the five-value f_SetTransitionPause.
    /// </summary>
    public override void f_ReturnToStart(bool isDelayed, TrackEntry track, bool isUpdateStep, float percentageCompleted, bool isGoToClothes, C_MedicineChestItem tempObject)
    {
        // Captured before f_ClearTempObject below, because the immediate path still needs the
        // object after the temp slot is emptied.
        GameObject tempGameObject = this.f_GetTempObject().gameObject;

        switch (this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_GetObjectType())
        {
            // Only types 0 and 7 are passed back through f_SetItem with their own type; every
            // other type keeps its current item setup.
            case 0:
                {
                    this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_SetItem(0);
                    break;
                }
            case 7:
                {
                    this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_SetItem(7);
                    break;
                }
            case 4://Water
                {
                    switch (C_GameScenes.f_GetCurrentAnimal())
                    {
                        case 0://Fox
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 0: // reg
                                        {
                                            break;
                                        }
                                    case 1: // diary
                                        {
                                            switch (this.m_stepNum)
                                            {
                                                // Only at fox diary step 1. If the clip on Spine
                                                // track 0 is not 1_Drink, a one-shot 1_Hands_2
                                                // replaces it and 1_Idle_2 is queued to loop when it
                                                // ends. A drink already playing is left to finish.
                                                case 1: //Pour
                                                    {
                                                        if (this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.Name != "1_Drink")
                                                        {
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_2", false);
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0.0f);
                                                        }
                                                        break;
                                                    }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                        case 5://Rabbit
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 0: // reg
                                        {
                                            break;
                                        }
                                    case 1: // diary
                                        {
                                            switch (this.m_stepNum)
                                            {
                                                // Same rule for rabbit diary step 1, with the
                                                // rabbit's clips 1_Hands_0_2 and 1_Idle_1.
                                                case 1: //Pour
                                                    {
                                                        if (this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name != "1_Drink")
                                                        {
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_0_2", false);
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0.0f);
                                                        }
                                                        break;
                                                    }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                        case 3://Mole
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 0: // reg
                                        {
                                            switch (this.m_stepNum)
                                            {
                                                // Mole register uses the 0_ prefixed clips and
                                                // applies the rule at step 2, so the check is
                                                // against 0_Drink.
                                                case 2:
                                                    {
                                                        if (this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name != "0_Drink")
                                                        {
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Hands_2", false);
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0.0f);
                                                        }
                                                        break;
                                                    }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                    }
                    break;
                }
            case 22://Pear
                {
                    switch (C_GameScenes.f_GetCurrentAnimal())
                    {
                        case 2:
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 0: // reg
                                        {
                                            switch (this.m_stepNum)
                                            {
                                                case 3:
                                                case 4:
                                                case 5:
                                                    {
                                                        // Uses Contains, not equality, so any clip whose
                                                        // name includes 0_Eat counts as eating and is not
                                                        // interrupted. Applies at hedgehog register steps 3
                                                        // to 5, the steps where its pick table allows type
                                                        // 22.
                                                        if (!this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name.Contains("0_Eat"))
                                                        {
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Hands_2", false);
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0.0f);
                                                        }
                                                        break;
                                                    }
                                            }
                                            break;
                                        }
                                    case 1: // diary
                                        {
                                            switch (this.m_stepNum)
                                            {
                                                case 7:
                                                case 8:
                                                case 9:
                                                    {
                                                        // Hedgehog diary steps 7 to 9, with the 1_ prefixed
                                                        // clips and 1_Idle_3 as the looping idle.
                                                        if (!this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name.Contains("1_Eat"))
                                                        {
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_2", false);
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_3", true, 0.0f);
                                                        }
                                                        break;
                                                    }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                    }
                    break;
                }
            case 20://Apple
                {
                    switch (C_GameScenes.f_GetCurrentAnimal())
                    {
                        case 0:
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 1: // diary
                                        {
                                            // A step above 1 covers fox diary steps 2 and later,
                                            // the steps where its pick table allows types 20 and
                                            // 21.
                                            if (this.m_stepNum > 1)
                                            {
                                                if (!this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name.Contains("1_Eat"))
                                                {
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_2", false);
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0.0f);
                                                }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                    }
                    break;
                }
            case 23://Carrot
                {
                    switch (C_GameScenes.f_GetCurrentAnimal())
                    {
                        case 5:
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 0: // reg
                                        {
                                            // Rabbit register from step 3 on and rabbit diary from
                                            // step 2 on, matching where each pick table allows
                                            // type 23. The diary uses 1_Hands_1_2 and then
                                            // 1_Idle_2.
                                            if (this.m_stepNum > 2)
                                            {
                                                if (!this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name.Contains("0_Eat"))
                                                {
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Hands_2", false);
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0.0f);
                                                }
                                            }
                                            break;
                                        }
                                    case 1://diary
                                        {
                                            if (this.m_stepNum > 1)
                                            {
                                                if (!this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name.Contains("1_Eat"))
                                                {
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_1_2", false);
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0.0f);
                                                }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                    }
                    break;
                }
        }
        // Common tail for every type. Extra objects are hidden, the item goes to its slot's local
        // origin with width and height scaled to zero, the sprite child's rotation is reset, and
        // the temp slot is emptied.
        this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_HideAdditionalObjects();

        this.f_GetTempObject().f_GetTansform().localPosition = Vector3.zero;
        this.f_GetTempObject().f_GetTansform().localScale = new Vector3(0.0f, 0.0f, 1.0f);
        this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_GetSpriteRenderer().transform.localRotation = Quaternion.identity;
        this.f_ClearTempObject();

        // Delayed path: setTransitionPause hides and later handles the tempObject argument, not
        // the temp object cleared above. Immediate path: the captured object goes back now, and
        // track, step, percentage and clothes arguments are not used.
        if (isDelayed)
        {
            this.f_SetTransitionPause(track, isUpdateStep, percentageCompleted, isGoToClothes, tempObject);
        }
        else
        {
            this.f_ReturnItem(tempGameObject);
        }
    }

    /// <summary>
    /// Coroutine form of the immediate path of f_ReturnToStart. It applies the same per-type resets
    /// and animation choices, with if tests on the step where that method uses switches, then the
    /// same collapse and an immediate f_ReturnItem. All of its work runs before its single yield,
    /// so StartCoroutine would finish it within the starting call.
    /// </summary>
    private IEnumerator returnToStart()
    {
        GameObject tempGameObject = this.f_GetTempObject().gameObject;

        switch (this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_GetObjectType())
        {
            case 0:
                {
                    this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_SetItem(0);
                    break;
                }
            case 7:
                {
                    this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_SetItem(7);
                    break;
                }
            case 4://Water
                {
                    switch (C_GameScenes.f_GetCurrentAnimal())
                    {
                        case 0://Fox
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 0: // reg
                                        {
                                            break;
                                        }
                                    case 1: // diary
                                        {
                                            // Same condition as the switch in f_ReturnToStart:
                                            // only step 1 of the fox diary.
                                            if (this.m_stepNum == 1) //Pour
                                            {
                                                if (this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.Name != "1_Drink")
                                                {
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_2", false);
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0.0f);
                                                }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                        case 5://Rabbit
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 0: // reg
                                        {
                                            break;
                                        }
                                    case 1: // diary
                                        {
                                            if (this.m_stepNum == 1) //Pour
                                            {
                                                if (this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name != "1_Drink")
                                                {
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_0_2", false);
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_1", true, 0.0f);
                                                }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                        case 3://Mole
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 0: // reg
                                        {
                                            // Same mole register rule: step 2, unless 0_Drink is
                                            // playing.
                                            if (this.m_stepNum == 2)
                                            {
                                                if (this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name != "0_Drink")
                                                {
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Hands_2", false);
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_2", true, 0.0f);
                                                }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                    }
                    break;
                }
            case 22://Pear
                {
                    switch (C_GameScenes.f_GetCurrentAnimal())
                    {
                        case 2:
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 0: // reg
                                        {
                                            switch (this.m_stepNum)
                                            {
                                                case 3:
                                                case 4:
                                                case 5:
                                                    {
                                                        if (!this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name.Contains("0_Eat"))
                                                        {
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Hands_2", false);
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0.0f);
                                                        }
                                                        break;
                                                    }
                                            }
                                            break;
                                        }
                                    case 1: // diary
                                        {
                                            switch (this.m_stepNum)
                                            {
                                                case 7:
                                                case 8:
                                                case 9:
                                                    {
                                                        if (!this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name.Contains("1_Eat"))
                                                        {
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_2", false);
                                                            this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_3", true, 0.0f);
                                                        }
                                                        break;
                                                    }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                    }
                    break;
                }
            case 20://Apple
                {
                    switch (C_GameScenes.f_GetCurrentAnimal())
                    {
                        case 0:
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 1: // diary
                                        {
                                            if (this.m_stepNum > 1)
                                            {
                                                if (!this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name.Contains("1_Eat"))
                                                {
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_2", false);
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0.0f);
                                                }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                    }
                    break;
                }
            case 23://Carrot
                {
                    switch (C_GameScenes.f_GetCurrentAnimal())
                    {
                        case 5:
                            {
                                switch (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()))
                                {
                                    case 0: // reg
                                        {
                                            if (this.m_stepNum > 2)
                                            {
                                                if (!this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name.Contains("0_Eat"))
                                                {
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_Hands_2", false);
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_Idle_3", true, 0.0f);
                                                }
                                            }
                                            break;
                                        }
                                    case 1://diary
                                        {
                                            if (this.m_stepNum > 1)
                                            {
                                                if (!this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.GetCurrent(0).Animation.name.Contains("1_Eat"))
                                                {
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_Hands_1_2", false);
                                                    this.mc_CharactersOffice.f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0.0f);
                                                }
                                            }
                                            break;
                                        }
                                }
                                break;
                            }
                    }
                    break;
                }
        }
        this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_HideAdditionalObjects();

        this.f_GetTempObject().f_GetTansform().localPosition = Vector3.zero;
        this.f_GetTempObject().f_GetTansform().localScale = new Vector3(0.0f, 0.0f, 1.0f);
        this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_GetSpriteRenderer().transform.localRotation = Quaternion.identity;
        this.f_ClearTempObject();

        // Returned before the yield, so the item is back in the same frame the coroutine starts.
        this.f_ReturnItem(tempGameObject);
        yield return null;
    }
    /// <summary>
    /// Passes the return to the item's own f_ReturnItem. The object must carry a
    /// C_MedicineChestItem component.
    /// </summary>
    public void f_ReturnItem(GameObject itemObject)
    {
        itemObject.GetComponent<C_MedicineChestItem>().f_ReturnItem();
    }
    #endregion

    #region Getters and setters
    public float f_GetCollideTimer()
    {
        return this.m_colideTimer;
    }
    /// <summary>
    /// Negative values are stored as 0. Example: -0.25 becomes 0.0 and 1.5 stays 1.5. NaN also
    /// becomes 0, because the comparison is false for it.
    /// </summary>
    public void f_SetCollideTimer(float time)
    {
        this.m_colideTimer = (time > 0.0f)?time:0.0f;
    }
    public float f_GetCollideRelise()
    {
        return this.m_collideRelease;
    }
    /// <summary>
    /// Stored exactly as given, negatives included, unlike the collide timer.
    /// </summary>
    public void f_SetCollideRelease(float timer)
    {
        this.m_collideRelease = timer;
    }
    public bool f_GetReleasedState()
    {
        return this.m_isReleased;
    }
    /// <summary>
    /// Setting true blocks carry movement and animal notifications until the next f_CheckIfMatches
    /// clears it.
    /// </summary>
    public void f_SetReleasedState(bool state)
    {
        this.m_isReleased = state;
    }
    /// <summary>
    /// Looks up the held item's extra object for the given item and returns its SkeletonAnimation.
    /// It needs an item in hand and an extra object that has that component.
    /// </summary>
    public SkeletonAnimation f_GetCurrentItemSkeletonAnimation(C_Enums.Item item)
    {
        return this.f_GetTempObject().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(item).GetComponent<SkeletonAnimation>();
    }
    /// <summary>
    /// Returns the same office used for all animal calls in this class.
    /// </summary>
    public C_CharactersOffice f_GetCharactersOffisce()
    {
        return this.mc_CharactersOffice;
    }
    public AudioSource f_GetAudioSource()
    {
        return this.mh_objAudioSource;
    }
    #endregion
}
