/*
 * Plays voice and effect sounds for a waiting-room animal in step with its Spine animation.
 * f_StartAnimal runs the base start, sets the AudioSource to full volume and subscribes four
 * AnimationState handlers, and OnDisable removes the same four. The Event handler, OnEvent, picks
 * a per-animal table by the animal's type and maps the Spine event name to a clip name.
 * f_PlaySoundOnEvent then fetches that clip through C_Audio and plays it on the one AudioSource.
 * The particle array is only handed out, for callers that start or stop effects.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class C_AnimalVetWaitingRoom : C_Animal
{
    /// <summary>
    /// Handed out by f_GetParticles. The waiting-room character setup plays or stops element 0 for
    /// the Hedgehog, so a Hedgehog needs that slot filled.
    /// </summary>
    [SerializeField] private ParticleSystem[] mmh_objParticles;
    /// <summary>
    /// One AudioSource serves every event sound of this animal, so each new sound replaces whatever
    /// clip it was playing.
    /// </summary>
    [SerializeField] private AudioSource mh_objAudio;

    /// <summary>
    /// The skeleton animation must exist before this runs, because every subscription reads its
    /// AnimationState. OnDisable removes the handlers added here one for one. If this is called
    /// twice with no disable in between, the handlers are attached twice and each event sound plays
    /// twice.
    /// </summary>
    public override void f_StartAnimal()
    {
        base.f_StartAnimal();
        // Every start puts the volume back to 1, whatever value the source had before.
        mh_objAudio.volume = 1f;
        f_GetAnimalSkeletonAnimation().state.Start += StateOnStart;
        f_GetAnimalSkeletonAnimation().state.Complete += StateOnComplete;
        f_GetAnimalSkeletonAnimation().state.Interrupt += StateOnInterrupt;
        f_GetAnimalSkeletonAnimation().state.Event += OnEvent;
    }

    /// <summary>
    /// Returns the serialized array itself, so callers act on the same ParticleSystem instances.
    /// </summary>
    public ParticleSystem[] f_GetParticles()
    {
        return mmh_objParticles;
    }

    /// <summary>
    /// Each branch compares e.Data.name with a string literal using an exact, case-sensitive match,
    /// and the first match plays a clip with the same name. Event names missing from an animal's
    /// list play nothing, and so do animal types with no case here. Most branches pass the animal's
    /// own type to the clip request. A few pass C_Enums.Animal.Null as the animal argument instead.
    /// </summary>
    private void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        switch (f_GetAnimalType())
        {
            // Example: a Fox "cough" event calls f_PlaySoundOnEvent("cough", Fox), while
            // "drinkWater" calls f_PlaySoundOnEvent("drinkWater", Null). The Fox's Null group is
            // sighDeep, ouchTemperature, highTemperature and drinkWater.
            case C_Enums.Animal.Fox:
                //Spine events for Fox
                if (e.Data.name == "stomachache") f_PlaySoundOnEvent("stomachache", f_GetAnimalType());
                else if (e.Data.name == "taste") f_PlaySoundOnEvent("taste", f_GetAnimalType());
                else if (e.Data.name == "snot2") f_PlaySoundOnEvent("snot2", f_GetAnimalType());
                else if (e.Data.name == "snot1") f_PlaySoundOnEvent("snot1", f_GetAnimalType());
                else if (e.Data.name == "napkin") f_PlaySoundOnEvent("napkin", f_GetAnimalType());
                else if (e.Data.name == "eat") f_PlaySoundOnEvent("eat", f_GetAnimalType());
                else if (e.Data.name == "cough") f_PlaySoundOnEvent("cough", f_GetAnimalType());
                else if (e.Data.name == "refusal") f_PlaySoundOnEvent("refusal", f_GetAnimalType());
                else if (e.Data.name == "nasalDrop") f_PlaySoundOnEvent("nasalDrop", f_GetAnimalType());
                else if (e.Data.name == "sigh") f_PlaySoundOnEvent("sigh", f_GetAnimalType());
                else if (e.Data.name == "nose") f_PlaySoundOnEvent("nose", f_GetAnimalType());
                else if (e.Data.name == "sneeze2") f_PlaySoundOnEvent("sneeze2", f_GetAnimalType());
                else if (e.Data.name == "sneeze1") f_PlaySoundOnEvent("sneeze1", f_GetAnimalType());
                else if (e.Data.name == "mixtureTaste") f_PlaySoundOnEvent("mixtureTaste", f_GetAnimalType());
                else if (e.Data.name == "happy") f_PlaySoundOnEvent("happy", f_GetAnimalType());
                else if (e.Data.name == "sighDeep") f_PlaySoundOnEvent("sighDeep", C_Enums.Animal.Null);
                else if (e.Data.name == "ouchTemperature") f_PlaySoundOnEvent("ouchTemperature", C_Enums.Animal.Null);
                else if (e.Data.name == "highTemperature") f_PlaySoundOnEvent("highTemperature", C_Enums.Animal.Null);
                else if (e.Data.name == "drinkWater") f_PlaySoundOnEvent("drinkWater", C_Enums.Animal.Null);
                break;
            // Unlike the Fox, the Owl requests "ouchTemperature" with its own type. Only "pill"
            // and "drinkWater" pass Null, and "sighDeep" or "highTemperature" from an Owl skeleton
            // play nothing.
            case C_Enums.Animal.Owl:
                //Spine events for Owl
                if (e.Data.name == "bandage1") f_PlaySoundOnEvent("bandage1", f_GetAnimalType());
                else if (e.Data.name == "bandage2") f_PlaySoundOnEvent("bandage2", f_GetAnimalType());
                else if (e.Data.name == "ouch") f_PlaySoundOnEvent("ouch", f_GetAnimalType());
                else if (e.Data.name == "fright") f_PlaySoundOnEvent("fright", f_GetAnimalType());
                else if (e.Data.name == "sigh1") f_PlaySoundOnEvent("sigh1", f_GetAnimalType());
                else if (e.Data.name == "sigh2") f_PlaySoundOnEvent("sigh2", f_GetAnimalType());
                else if (e.Data.name == "taste") f_PlaySoundOnEvent("taste", f_GetAnimalType());
                else if (e.Data.name == "wings") f_PlaySoundOnEvent("wings", f_GetAnimalType());
                else if (e.Data.name == "tryFly") f_PlaySoundOnEvent("tryFly", f_GetAnimalType());
                else if (e.Data.name == "hurt") f_PlaySoundOnEvent("hurt", f_GetAnimalType());
                else if (e.Data.name == "scanner") f_PlaySoundOnEvent("scanner", f_GetAnimalType());
                else if (e.Data.name == "eat") f_PlaySoundOnEvent("eat", f_GetAnimalType());
                else if (e.Data.name == "lookHappy") f_PlaySoundOnEvent("lookHappy", f_GetAnimalType());
                else if (e.Data.name == "fly") f_PlaySoundOnEvent("fly", f_GetAnimalType());
                else if (e.Data.name == "stethoscope") f_PlaySoundOnEvent("stethoscope", f_GetAnimalType());
                else if (e.Data.name == "idle1") f_PlaySoundOnEvent("idle1", f_GetAnimalType());
                else if (e.Data.name == "idle2") f_PlaySoundOnEvent("idle2", f_GetAnimalType());
                else if (e.Data.name == "goodTemperature") f_PlaySoundOnEvent("goodTemperature", f_GetAnimalType());
                else if (e.Data.name == "ouchTemperature") f_PlaySoundOnEvent("ouchTemperature", f_GetAnimalType());
                else if (e.Data.name == "pill") f_PlaySoundOnEvent("pill", C_Enums.Animal.Null);
                else if (e.Data.name == "drinkWater") f_PlaySoundOnEvent("drinkWater", C_Enums.Animal.Null);
                break;
            // Every Hedgehog branch passes the Hedgehog type, so no Null request is reachable for
            // it, and an event such as "drinkWater" is ignored.
            case C_Enums.Animal.Hedgehog:
                //Spine events for Hedgehog
                if (e.Data.name == "shampoo") f_PlaySoundOnEvent("shampoo", f_GetAnimalType());
                else if (e.Data.name == "sighIdle") f_PlaySoundOnEvent("sighIdle", f_GetAnimalType());
                else if (e.Data.name == "sighSting") f_PlaySoundOnEvent("sighSting", f_GetAnimalType());
                else if (e.Data.name == "sighSalve") f_PlaySoundOnEvent("sighSalve", f_GetAnimalType());
                else if (e.Data.name == "taste") f_PlaySoundOnEvent("taste", f_GetAnimalType());
                else if (e.Data.name == "grumble") f_PlaySoundOnEvent("grumble", f_GetAnimalType());
                else if (e.Data.name == "turn") f_PlaySoundOnEvent("turn", f_GetAnimalType());
                else if (e.Data.name == "turnGrumble") f_PlaySoundOnEvent("turnGrumble", f_GetAnimalType());
                else if (e.Data.name == "eat") f_PlaySoundOnEvent("eat", f_GetAnimalType());
                else if (e.Data.name == "cry") f_PlaySoundOnEvent("cry", f_GetAnimalType());
                else if (e.Data.name == "happy1") f_PlaySoundOnEvent("happy1", f_GetAnimalType());
                else if (e.Data.name == "nose") f_PlaySoundOnEvent("nose", f_GetAnimalType());
                else if (e.Data.name == "happy2") f_PlaySoundOnEvent("happy2", f_GetAnimalType());
                else if (e.Data.name == "hop") f_PlaySoundOnEvent("hop", f_GetAnimalType());
                else if (e.Data.name == "scratch") f_PlaySoundOnEvent("scratch", f_GetAnimalType());
                break;
            // The Mole passes Null for drinkWater, sighDeep and highTemperature. An
            // "ouchTemperature" event plays nothing for it, since no branch lists that name.
            case C_Enums.Animal.Mole:
                //Spine events for Mole
                if (e.Data.name == "ouch") f_PlaySoundOnEvent("ouch", f_GetAnimalType());
                else if (e.Data.name == "taste") f_PlaySoundOnEvent("taste", f_GetAnimalType());
                else if (e.Data.name == "mixtureHappy") f_PlaySoundOnEvent("mixtureHappy", f_GetAnimalType());
                else if (e.Data.name == "eat") f_PlaySoundOnEvent("eat", f_GetAnimalType());
                else if (e.Data.name == "mixtureTaste") f_PlaySoundOnEvent("mixtureTaste", f_GetAnimalType());
                else if (e.Data.name == "cry") f_PlaySoundOnEvent("cry", f_GetAnimalType());
                else if (e.Data.name == "bye") f_PlaySoundOnEvent("bye", f_GetAnimalType());
                else if (e.Data.name == "drinkMixture") f_PlaySoundOnEvent("drinkMixture", f_GetAnimalType());
                else if (e.Data.name == "bandageHappy") f_PlaySoundOnEvent("bandageHappy", f_GetAnimalType());
                else if (e.Data.name == "salveHappy") f_PlaySoundOnEvent("salveHappy", f_GetAnimalType());
                else if (e.Data.name == "сryLump") f_PlaySoundOnEvent("сryLump", f_GetAnimalType());
                else if (e.Data.name == "drinkWater") f_PlaySoundOnEvent("drinkWater", C_Enums.Animal.Null);
                else if (e.Data.name == "sighDeep") f_PlaySoundOnEvent("sighDeep", C_Enums.Animal.Null);
                else if (e.Data.name == "highTemperature") f_PlaySoundOnEvent("highTemperature", C_Enums.Animal.Null);
                break;
            // The Bat's Null group is sighDeep, highTemperature and ouchTemperature. "drinkWater"
            // is not listed, so it stays silent.
            case C_Enums.Animal.Bat:
                //Spine events for Bat
                if (e.Data.name == "ouchSyringe") f_PlaySoundOnEvent("ouchSyringe", f_GetAnimalType());
                else if (e.Data.name == "hurtShort") f_PlaySoundOnEvent("hurtShort", f_GetAnimalType());
                else if (e.Data.name == "taste") f_PlaySoundOnEvent("taste", f_GetAnimalType());
                else if (e.Data.name == "needleHappy") f_PlaySoundOnEvent("needleHappy", f_GetAnimalType());
                else if (e.Data.name == "eat") f_PlaySoundOnEvent("eat", f_GetAnimalType());
                else if (e.Data.name == "sigh") f_PlaySoundOnEvent("sigh", f_GetAnimalType());
                else if (e.Data.name == "mixtureTaste") f_PlaySoundOnEvent("mixtureTaste", f_GetAnimalType());
                else if (e.Data.name == "nasalDrop") f_PlaySoundOnEvent("nasalDrop", f_GetAnimalType());
                else if (e.Data.name == "napkin") f_PlaySoundOnEvent("napkin", f_GetAnimalType());
                else if (e.Data.name == "sneeze") f_PlaySoundOnEvent("sneeze", f_GetAnimalType());
                else if (e.Data.name == "shake") f_PlaySoundOnEvent("shake", f_GetAnimalType());
                else if (e.Data.name == "tryOn") f_PlaySoundOnEvent("tryOn", f_GetAnimalType());
                else if (e.Data.name == "flap") f_PlaySoundOnEvent("flap", f_GetAnimalType());
                else if (e.Data.name == "sighDeep") f_PlaySoundOnEvent("sighDeep", C_Enums.Animal.Null);
                else if (e.Data.name == "highTemperature") f_PlaySoundOnEvent("highTemperature", C_Enums.Animal.Null);
                else if (e.Data.name == "ouchTemperature") f_PlaySoundOnEvent("ouchTemperature", C_Enums.Animal.Null);
                break;
            // The Spider passes Null only for "pill" and "drinkWater", the same pair as the Owl.
            case C_Enums.Animal.Spider:
                //Spine events for Spider
                if (e.Data.name == "sighCompress") f_PlaySoundOnEvent("sighCompress", f_GetAnimalType());
                else if (e.Data.name == "sighBandage2") f_PlaySoundOnEvent("sighBandage2", f_GetAnimalType());
                else if (e.Data.name == "afterDrink") f_PlaySoundOnEvent("afterDrink", f_GetAnimalType());
                else if (e.Data.name == "eat") f_PlaySoundOnEvent("eat", f_GetAnimalType());
                else if (e.Data.name == "refusal") f_PlaySoundOnEvent("refusal", f_GetAnimalType());
                else if (e.Data.name == "bye") f_PlaySoundOnEvent("bye", f_GetAnimalType());
                else if (e.Data.name == "happy1") f_PlaySoundOnEvent("happy1", f_GetAnimalType());
                else if (e.Data.name == "happy2") f_PlaySoundOnEvent("happy2", f_GetAnimalType());
                else if (e.Data.name == "happyAndHurt") f_PlaySoundOnEvent("happyAndHurt", f_GetAnimalType());
                else if (e.Data.name == "taste") f_PlaySoundOnEvent("taste", f_GetAnimalType());
                else if (e.Data.name == "tonometer1") f_PlaySoundOnEvent("tonometer1", f_GetAnimalType());
                else if (e.Data.name == "tonometer2") f_PlaySoundOnEvent("tonometer2", f_GetAnimalType());
                else if (e.Data.name == "pill") f_PlaySoundOnEvent("pill", C_Enums.Animal.Null);
                else if (e.Data.name == "drinkWater") f_PlaySoundOnEvent("drinkWater", C_Enums.Animal.Null);
                break;
            // The Rabbit has a single Null branch, "drinkWater". For example, "stomachache2"
            // requests the Rabbit clip of that name.
            case C_Enums.Animal.Rabbit:
                //Spine events for Rabbit
                if (e.Data.name == "scanner") f_PlaySoundOnEvent("scanner", f_GetAnimalType());
                else if (e.Data.name == "stomachache1") f_PlaySoundOnEvent("stomachache1", f_GetAnimalType());
                else if (e.Data.name == "sigh1") f_PlaySoundOnEvent("sigh1", f_GetAnimalType());
                else if (e.Data.name == "sigh2") f_PlaySoundOnEvent("sigh2", f_GetAnimalType());
                else if (e.Data.name == "refusal") f_PlaySoundOnEvent("refusal", f_GetAnimalType());
                else if (e.Data.name == "eat") f_PlaySoundOnEvent("eat", f_GetAnimalType());
                else if (e.Data.name == "cry1") f_PlaySoundOnEvent("cry1", f_GetAnimalType());
                else if (e.Data.name == "cry2") f_PlaySoundOnEvent("cry2", f_GetAnimalType());
                else if (e.Data.name == "taste") f_PlaySoundOnEvent("taste", f_GetAnimalType());
                else if (e.Data.name == "happy") f_PlaySoundOnEvent("happy", f_GetAnimalType());
                else if (e.Data.name == "stomachache2") f_PlaySoundOnEvent("stomachache2", f_GetAnimalType());
                else if (e.Data.name == "mixtureTaste") f_PlaySoundOnEvent("mixtureTaste", f_GetAnimalType());
                else if (e.Data.name == "drinkWater") f_PlaySoundOnEvent("drinkWater", C_Enums.Animal.Null);
                break;
        }
    }

    private void StateOnInterrupt(TrackEntry trackEntry)
    {
        
    }
    
    private void StateOnComplete(TrackEntry trackEntry)
    {
        
    }
    
    private void StateOnStart(TrackEntry trackEntry)
    {
        
    }

    /// <summary>
    /// Uses the same method groups as f_StartAnimal, so each -= cancels the matching +=. The next
    /// f_StartAnimal attaches them again.
    /// </summary>
    void OnDisable()
    {
        f_GetAnimalSkeletonAnimation().state.Start -= StateOnStart;
        f_GetAnimalSkeletonAnimation().state.Complete -= StateOnComplete;
        f_GetAnimalSkeletonAnimation().state.Interrupt -= StateOnInterrupt;
        f_GetAnimalSkeletonAnimation().state.Event -= OnEvent;
    }

    /// <summary>
    /// name is both the Spine event name and the clip name passed to C_Audio.f_GetAnimalAudioClip.
    /// animal is either this animal's type or C_Enums.Animal.Null.
    /// </summary>
    private void f_PlaySoundOnEvent(string name, C_Enums.Animal animal)
    {
        mh_objAudio.clip = C_Audio.f_GetAnimalAudioClip(name, animal);
        // Play starts the newly assigned clip from its beginning, which cuts off any earlier event
        // sound still playing on this source.
        mh_objAudio.Play();
    }
}
