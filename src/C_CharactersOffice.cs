/*
 * Sets up only the animal at the index returned by C_GameScenes.f_GetCurrentAnimal(). That index
 * is also compared with C_Enums.Animal values cast to int, so the array order must follow that
 * enum. The track is frozen with TimeScale 0 before the animal starts, the skin depends on animal
 * and mission type, and the last step loops the idle animation for the mission type. The Hedgehog,
 * and the Mole on a Doctor mission, must carry C_AnimalVetOffice, since the code casts to it.
 */
using UnityEngine;
public class C_CharactersOffice : C_Characters
{
    public override void f_StartCharacters()
    {
        f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state.TimeScale = 0;
        f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_StartAnimal();

        // The Hedgehog gets skin "1" whatever the mission. Only particle 0 depends on it: it plays
        // on a Doctor mission and is stopped otherwise.
        if (C_GameScenes.f_GetCurrentAnimal() == (int)C_Enums.Animal.Hedgehog)
        {
            if (C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == (int)C_Enums.MissionType.Doctor)
                (f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()) as C_AnimalVetOffice).f_GetParticles()[0].Play();
            else
                (f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()) as C_AnimalVetOffice).f_GetParticles()[0].Stop();

            f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().skeleton.SetSkin("1");
            f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().skeleton.SetSlotsToSetupPose();
            // Apply poses the skeleton from the current state right after the skin change and the
            // setup-pose reset.
            f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().AnimationState.Apply(f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().skeleton);

            foreach (MeshRenderer salveMeshRenderer in ((C_AnimalVetOffice)f_GetAnimal(C_GameScenes.f_GetCurrentAnimal())).f_GetSalveMeshRenderers())
            {
                // Salve renderers start fully transparent (alpha 0) and inactive.
                salveMeshRenderer.material.color = new Color(1, 1, 1, 0);
                salveMeshRenderer.gameObject.SetActive(false);
            }   
        }
        else if (C_GameScenes.f_GetCurrentAnimal() == (int)C_Enums.Animal.Mole 
                   && C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) == (int)C_Enums.MissionType.Doctor)
        {
            // Only a Mole on a Doctor mission gets "Suncream". A Mole on any other mission falls
            // through to the Empty/default branch below.
            f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().skeleton.SetSkin("Suncream");
            f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().skeleton.SetSlotsToSetupPose();
            f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().AnimationState.Apply(f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().skeleton);

            foreach (MeshRenderer salveMeshRenderer in ((C_AnimalVetOffice)f_GetAnimal(C_GameScenes.f_GetCurrentAnimal())).f_GetSalveMeshRenderers())
            {
                salveMeshRenderer.material.color = new Color(1, 1, 1, 0);
                salveMeshRenderer.gameObject.SetActive(false);
            }
        }
        else
        {
            try
            {
                f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().skeleton.SetSkin("Empty");
            }
            catch
            {
                f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().skeleton.SetSkin("default");
            }
            f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().skeleton.SetSlotsToSetupPose();
            f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().AnimationState.Apply(f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().skeleton);
        }

        // The name is the mission type number followed by "_Idle_0"; for example, mission type 2
        // gives "2_Idle_0".
        f_GetAnimal(C_GameScenes.f_GetCurrentAnimal()).f_GetAnimalSkeletonAnimation().state
            .SetAnimation(0, C_GameScenes.f_GetMissionType(C_GameScenes.f_GetCurrentAnimal()) + "_Idle_0", true);

    }
}
