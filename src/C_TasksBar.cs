/*
 * Shows the row of item tasks for the current patient and tracks how many are done. f_SetTasks
 * looks up the item list for the current animal and that animal's mission type, then gives one
 * item to each task slot in order. Completion moves through the slots by index, either all at once
 * or by fill percentage, so tasks are finished in the order they were listed. f_ResetElement
 * clears the count and every slot and is meant to run before a new list is set.
 */
using UnityEngine;

public class C_TasksBar : C_UIElement
{
    [SerializeField]
    private C_UITask[] mmh_objTasks;
    /// <summary>
    /// Index of the slot that the next completion update applies to, which also equals the number
    /// of finished tasks; f_ResetElement sets it back to 0.
    /// </summary>
    private int m_completedTasksNum;

    public override void f_ResetElement()
    {
        base.f_ResetElement();
        m_completedTasksNum = 0;

        // Each slot is cleared and hidden, so slots that f_SetTasks does not fill stay invisible.
        foreach (C_UITask task in mmh_objTasks)
        {
            task.f_ResetTask();
        }
    }

    public override void f_SetTasks()
    {
        for (int i = 0; i < mmh_objTasks.Length; i++)
        {
            // Fills only as many slots as the list has items. For example, the Fox list for
            // mission 1 has three items, so with four slots the fourth keeps its reset, hidden
            // state.
            if (f_GetITasksSet().Length > i)
            {
                mmh_objTasks[i].f_SetTask(f_GetITasksSet()[i]);
            }
        }
    }

    /// <summary>
    /// Chooses the list by the current animal, then by that animal's mission type, 0 or 1. Any
    /// other mission type, and any animal without a case, falls back to four Napkins. Item order
    /// here is the order the slots show and the order they are completed in.
    /// </summary>
    public C_Enums.Item[] f_GetITasksSet()
    {
        switch ((C_Enums.Animal)C_GameScenes.f_GetCurrentAnimal())
        {
            case C_Enums.Animal.Fox:
                switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Fox))
                {
                    case 0:
                        return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Thermometer, C_Enums.Item.Mixture, C_Enums.Item.NasalDrops };
                    case 1:
                        return new C_Enums.Item[] { C_Enums.Item.XRay, C_Enums.Item.Mixture, C_Enums.Item.Water };
                    default:
                        return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins };
                }

            case C_Enums.Animal.Spider:
                switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Spider))
                {
                    case 0:
                        return new C_Enums.Item[] { C_Enums.Item.XRay, C_Enums.Item.Bandage, C_Enums.Item.Tonometer, C_Enums.Item.Pillow };
                    case 1:
                        return new C_Enums.Item[] { C_Enums.Item.Compress, C_Enums.Item.Bandage, C_Enums.Item.Tonometer };
                    default:
                        return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins };
                }

            case C_Enums.Animal.Owl:
                switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Owl))
                {
                    case 0:
                        return new C_Enums.Item[] { C_Enums.Item.XRay, C_Enums.Item.Bandage, C_Enums.Item.Stethoscope, C_Enums.Item.Pillow };
                    case 1:
                        return new C_Enums.Item[] { C_Enums.Item.Cotton, C_Enums.Item.Syringe, C_Enums.Item.Needle, C_Enums.Item.Thermometer };
                    default:
                        return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins };
                }

            case C_Enums.Animal.Mole:
                switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Mole))
                {
                    case 0:
                        return new C_Enums.Item[] { C_Enums.Item.Thermometer, C_Enums.Item.Compress, C_Enums.Item.Water, C_Enums.Item.Suncream };
                    case 1:
                        return new C_Enums.Item[] { C_Enums.Item.Compress, C_Enums.Item.Mixture, C_Enums.Item.Bandage};
                    default:
                        return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins };
                }

            case C_Enums.Animal.Hedgehog:
                switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Hedgehog))
                {
                    case 0:
                        return new C_Enums.Item[] { C_Enums.Item.Comb, C_Enums.Item.Shampoo, C_Enums.Item.Salve };
                    case 1:
                        return new C_Enums.Item[] { C_Enums.Item.Tweezers, C_Enums.Item.Salve, C_Enums.Item.Patch};
                    default:
                        return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins };
                }

            case C_Enums.Animal.Bat:
                switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Bat))
                {
                    case 0:
                        return new C_Enums.Item[] { C_Enums.Item.Cotton, C_Enums.Item.Syringe, C_Enums.Item.Needle };
                    case 1:
                        return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Thermometer, C_Enums.Item.Mixture, C_Enums.Item.NasalDrops };
                    default:
                        return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins };
                }

            case C_Enums.Animal.Rabbit:
                switch (C_GameScenes.f_GetMissionType((int)C_Enums.Animal.Rabbit))
                {
                    case 0:
                        return new C_Enums.Item[] { C_Enums.Item.Cotton, C_Enums.Item.Salve, C_Enums.Item.Patch};
                    case 1:
                        return new C_Enums.Item[] { C_Enums.Item.XRay, C_Enums.Item.Mixture, C_Enums.Item.Water };
                    default:
                        return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins };
                }

            default:
                return new C_Enums.Item[] { C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins, C_Enums.Item.Napkins };
        }

    }

    public override void f_UpdateCompletedTasks()
    {
        // Each call finishes the next slot in sequence: the first call fills slot 0, the second
        // fills slot 1, and so on.
        mmh_objTasks[m_completedTasksNum].f_SetCompletedState(true);
        m_completedTasksNum++;
    }

    public override void f_UpdateCompletedTasks(float percentage, bool asAnimation)
    {
        // Updates the fill of the current slot, and the counter advances only when percentage is
        // exactly 1. Updates of 0.5 and then 0.8 both land on the same slot, and a later 1
        // finishes it and moves on to the next.
        mmh_objTasks[f_GetCompletedTasksNum()].f_SetPercentage(percentage, asAnimation);
        if (percentage == 1)
        {
            m_completedTasksNum++;
        }
    }

    public override int f_GetCompletedTasksNum()
    {
        return m_completedTasksNum;
    }
}
