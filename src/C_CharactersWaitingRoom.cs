/*
 * For each index i, shows the animal only when C_GameScenes.f_GetMissionState(i) is true. Inactive
 * animals are still fully configured: skin, cleared track 0, setup pose and the idle animation
 * looped for their mission type. The same i keys both the array and C_GameScenes, so their orders
 * must agree.
 */
using UnityEngine;

public class C_CharactersWaitingRoom : C_Characters
{
    public override void f_StartCharacters()
    {
        base.f_StartCharacters();
        for (int i = 0; i < f_GetAnimalsNumber(); i++)
        {
            f_GetAnimal(i).f_GetAnimal().SetActive(C_GameScenes.f_GetMissionState(i));
            if (f_GetAnimal(i).f_GetAnimalType() == C_Enums.Animal.Hedgehog)
            {
                if (C_GameScenes.f_GetMissionType(i) == (int)C_Enums.MissionType.Doctor)
                    (f_GetAnimal(i) as C_AnimalVetWaitingRoom).f_GetParticles()[0].Play();
                else
                    (f_GetAnimal(i) as C_AnimalVetWaitingRoom).f_GetParticles()[0].Stop();
                // The Hedgehog is set straight to "default" without trying "Empty", and particle 0
                // plays only on a Doctor mission.
                f_GetAnimal(i).f_GetAnimalSkeletonAnimation().skeleton.SetSkin("default");
            }
            else
            {
                try
                {
                    f_GetAnimal(i).f_GetAnimalSkeletonAnimation().skeleton.SetSkin("Empty");
                }
                catch
                {
                    f_GetAnimal(i).f_GetAnimalSkeletonAnimation().skeleton.SetSkin("default");
                }
            }
            f_GetAnimal(i).f_GetAnimalSkeletonAnimation().state.SetEmptyAnimation(0, 0f);
            f_GetAnimal(i).f_GetAnimalSkeletonAnimation().skeleton.SetSlotsToSetupPose();
            f_GetAnimal(i).f_GetAnimalSkeletonAnimation().state.SetAnimation(0, C_GameScenes.f_GetMissionType(i) + "_Idle_0", true);
        }
    }
}
