// The host's scene builder, patient part: the seven patients in the waiting room, the office and the farewell.
using System.Linq;
using Spine.Unity;
using UnityEngine;

public static partial class C_HostScene
{
    static readonly string[] mm_patients = { "Fox", "Bat", "Hedgehog", "Mole", "Owl", "Rabbit", "Spider" };

    /// <summary>
    /// Placeholder Spine data per patient: the events whose animation the code names beside them.
    /// </summary>
    static readonly string[][] mm_events =
    {
        new[] { "completeItem:0_NasalDrops_3", "completeItem:1_Drink" },
        new[] { "completeItem:0_Needle_4", "completeItem:1_NasalDrops_3" },
        new[] { "skinChange:0_Salve_3", "skinChange:1_Salve_3" },
        new[] { "completeItem:0_Drink" },
        new[] { "completeItem:1_Thermometer", "completeItem:1_Needle_4", "completeItem:0_Pill_1" },
        new[] { "completeItem:1_Drink" },
        new string[0],
    };

    static T f_Patient<T>(string name, Transform parent, int type, SkeletonDataAsset data, float x, float y, float w, float h) where T : C_Animal, new()
    {
        GameObject obj = f_Obj(name, parent, x, y);
        T animal = obj.AddComponent<T>();
        f_Set(animal, "me_animalType", (C_Enums.Animal)type);
        f_Set(animal, "mh_objAnimal", obj);
        f_Set(animal, "mh_objAnimalTransf", obj.transform);
        f_Set(animal, "mh_objAnimalSkeletonAnimation", f_Skel(obj, data));
        f_Set(animal, "mh_objAnimalCollider", f_Box(obj, w, h, "Animal"));
        return animal;
    }

    static T f_Characters<T>(Transform root, C_Animal[] animals) where T : C_Characters, new()
    {
        T characters = root.gameObject.AddComponent<T>();
        f_Set(characters, "mmc_Animals", animals);
        return characters;
    }

    static void f_BuildPatients(C_SceneWaitingRoom waiting, C_SceneOffice office, C_SceneBye bye, C_Audio audio)
    {
        C_Animal[] wr = new C_Animal[7], of = new C_Animal[7], by = new C_Animal[7];
        Transform wrRoot = f_Obj("wr_Characters", waiting.transform).transform;
        Transform ofRoot = f_Obj("of_Characters", office.transform).transform;
        Transform byRoot = f_Obj("by_Characters", bye.transform).transform;
        for (int i = 0; i < 7; i++)
        {
            string name = mm_patients[i];
            SkeletonDataAsset data = new SkeletonDataAsset();
            foreach (string[] pair in mm_events[i].Select(e => e.Split(':')))
                data.AddEvent(pair[1], pair[0], 0.5f);

            C_AnimalVetWaitingRoom w = f_Patient<C_AnimalVetWaitingRoom>("wr_" + name, wrRoot, i, data, -1.2f + i, -0.3f, 0.7f, 1f);
            f_Set(w, "mh_objAudio", w.gameObject.AddComponent<AudioSource>());
            f_Set(w, "mmh_objParticles", i == 2 ? new[] { f_Particles("wr_Hedgehog_Flies", w.transform, true) } : new ParticleSystem[0]);
            wr[i] = w;

            of[i] = f_OfficePatient(i, ofRoot, data);
            by[i] = f_Patient<C_AnimalBye>("by_" + name, byRoot, i, data, -1.5f + i * 0.5f, -0.3f, 0.4f, 0.6f);
        }
        f_Set(audio, "au_soundsWaitingRoom", wr.Select(a => a.GetComponent<AudioSource>()).ToArray());
        f_Set(waiting, "mc_CharactersWaitingRoom", f_Characters<C_CharactersWaitingRoom>(wrRoot, wr));
        f_Set(office, "mc_CharactersOffice", mc_CharactersOffice = f_Characters<C_CharactersOffice>(ofRoot, of));
        f_Set(bye, "mc_CharactersBye", f_Characters<C_CharactersBye>(byRoot, by));
        f_Set(mc_ChestContainer, "mc_CharactersOffice", mc_CharactersOffice);
    }

    /// <summary>
    /// The office patient right of the chest; its story bubble holds one skeleton per mission type.
    /// </summary>
    static C_Animal f_OfficePatient(int i, Transform parent, SkeletonDataAsset data)
    {
        string name = "of_" + mm_patients[i];
        const float w = 1f, h = 1.5f;
        C_AnimalVetOffice animal;
        switch (i)
        {
            case 0: animal = f_Patient<C_AnimalFox>(name, parent, i, data, 0.4f, -0.1f, w, h); break;
            case 1: animal = f_Patient<C_AnimalBat>(name, parent, i, data, 0.4f, -0.1f, w, h); break;
            case 2: animal = f_Patient<C_AnimalHedgehog>(name, parent, i, data, 0.4f, -0.1f, w, h); break;
            case 3: animal = f_Patient<C_AnimalMole>(name, parent, i, data, 0.4f, -0.1f, w, h); break;
            case 4: animal = f_Patient<C_AnimalOwl>(name, parent, i, data, 0.4f, -0.1f, w, h); break;
            case 5: animal = f_Patient<C_AnimalRabbit>(name, parent, i, data, 0.4f, -0.1f, w, h); break;
            default: animal = f_Patient<C_AnimalSpider>(name, parent, i, data, 0.4f, -0.1f, w, h); break;
        }
        Transform t = animal.transform;
        GameObject bubble = f_Obj(name + "_Story", t);
        f_Set(animal, "mh_objStoryBubble", bubble);
        f_Set(animal, "mh_objStoryBubbleTransf", bubble.transform);
        f_Set(animal, "mmh_objStoryBubbleSkeletonAnim", Enumerable.Range(0, 2).Select(k => f_Skel(f_Obj(name + "_Story_" + k, bubble.transform))).ToArray());
        f_Set(animal, "mc_MedicineChestContainer", mc_ChestContainer);
        f_Set(animal, "mh_objStoryFadderSprRend", mh_StoryFader);
        f_Set(animal, "mmh_objParticles", i == 2 ? new[] { f_Particles(name + "_Flies", t, true) } : new ParticleSystem[0]);
        f_Set(animal, "mmh_objHedgehogPatches", new GameObject[0]);
        f_Set(animal, "mmh_objSalveMeshRenderer", new MeshRenderer[0]);
        f_Set(animal, "mmh_objLeavesMeshRenderer", new MeshRenderer[0]);
        if (i == 2 || i == 3)
            f_Set(animal, "mmh_objSalveMeshRenderer", new[] { f_Obj(name + "_Salve", t).AddComponent<MeshRenderer>() });
        switch (i)
        {
            case 0:
                f_Set(animal, "mm_MixtureIdleStart", new[] { 2, 1 });
                f_Set(animal, "mm_MixtureIdleEnd", new[] { 3, 2 });
                // The last nasal-drop loop outlasts its completeItem tick, so the bar shows it before it hides.
                data.SetDuration("0_NasalDrops_3", 2f);
                break;
            case 2:
                f_Particles("ParticlesDust", t, true);
                f_Particles("ParticlesFoam", t, true);
                f_Set(animal, "mmh_objLeavesMeshRenderer", new[] { f_Obj(name + "_Leaves", t).AddComponent<MeshRenderer>() });
                // Plaster zones, as fractions of the collider (f_CheckHedgehogPatches' bounds).
                float[,] zones = { { 0.35f, 0.575f }, { 0.35f, 0.325f }, { 0.525f, 0.8f }, { 0.65f, 0.575f }, { 0.65f, 0.325f } };
                f_Set(animal, "mmh_objHedgehogPatches", Enumerable.Range(0, 5).Select(k =>
                {
                    GameObject patch = f_Obj(name + "_Patch_" + k, t, (zones[k, 0] - 0.5f) * w, (zones[k, 1] - 0.5f) * h, -0.1f);
                    f_Sprite(patch, "Patch");
                    return patch;
                }).ToArray());
                f_Set(animal, "mm_SalveIdleStart", new[] { 2, 1 });
                f_Set(animal, "mm_SalveIdleEnd", new[] { 3, 3 });
                break;
            case 4:
                // The thermometer ticks the last task mid-animation: long enough to see it ticked before the bar hides.
                data.SetDuration("1_Thermometer", 2f);
                break;
            case 6:
                f_Set(animal, "mm_colliderBounds_minX", new[] { 0.2f, 0.2f });
                f_Set(animal, "mm_colliderBounds_maxX", new[] { 0.8f, 0.8f });
                f_Set(animal, "mm_colliderBounds_minY", new[] { 0.2f, 0.2f });
                f_Set(animal, "mm_colliderBounds_maxY", new[] { 0.8f, 0.8f });
                break;
        }
        return animal;
    }
}
