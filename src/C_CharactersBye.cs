/*
 * Prepares every animal in the array. After the base start, each one is activated, given the
 * "Empty" skin (or "default" if that fails), cleared on track 0 and reset to its setup pose. It is
 * then set to loop "End".
 */
using UnityEngine;
public class C_CharactersBye : C_Characters
{
    public override void f_StartCharacters()
    {
        base.f_StartCharacters();
        for (int i = 0; i < f_GetAnimalsNumber(); i++)
        {
            f_GetAnimal(i).f_GetAnimal().SetActive(true);
            // SetSkin throws when the skeleton has no skin named "Empty", so the catch falls back
            // to "default".
            try
            {
                f_GetAnimal(i).f_GetAnimalSkeletonAnimation().skeleton.SetSkin("Empty");
            }
            catch
            {
                f_GetAnimal(i).f_GetAnimalSkeletonAnimation().skeleton.SetSkin("default");
            }
            f_GetAnimal(i).f_GetAnimalSkeletonAnimation().state.SetEmptyAnimation(0, 0f);
            f_GetAnimal(i).f_GetAnimalSkeletonAnimation().skeleton.SetSlotsToSetupPose();
            f_GetAnimal(i).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "End", true);
        }
    }
}
