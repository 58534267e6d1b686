/*
 * Loads the game's sound clips from Resources into static tables and plays them through fixed
 * pools of AudioSources placed in the scene. f_Init must run once before anything else: it stores
 * the instance, binds the music, loop, FX, voice and UI players by object name, and fills the clip
 * arrays and name-keyed dictionaries. The static play methods each pick a player and assign a
 * clip: FX and loops take the last idle player in their pool, voices use one player per animal,
 * and UI uses a single one-shot source. The stop methods fade a whole pool out through coroutines
 * run on the stored instance. Background music crossfades over three players, with m_currentBG
 * marking the track that a stop request will fade out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Управляет звуками игры
/// </summary>
public class C_Audio : MonoBehaviour
{
    /// <summary>
    /// Фоновая музыка
    /// </summary>
    private static AudioSource[] au_musicBG = new AudioSource[3];
    /// <summary>
    /// Циклические звуки
    /// </summary>
    private static AudioSource[] au_soundsLP = new AudioSource[5];
    /// <summary>
    /// Эффекты
    /// </summary>
    private static AudioSource[] au_soundsFX = new AudioSource[20];
    /// <summary>
    /// Озвучка
    /// </summary>
    private static AudioSource[] au_soundsVC = new AudioSource[7];
    /// <summary>
    /// Звуки (UI)
    /// </summary>
    private static AudioSource au_soundUI;
    /// <summary>
    /// Звуки ожидания
    /// </summary>
    [SerializeField] private AudioSource[] au_soundsWaitingRoom = new AudioSource[7];
    /// <summary>
    /// Ссылка на скрипт
    /// </summary>
    public static C_Audio mc_this;

    // Music
    /// <summary>
    /// Клипы (UI)
    /// </summary>
    public static AudioClip[] mm_clipUI = new AudioClip[4];
    /// <summary>
    /// Клипы (BG)
    /// </summary>
    public static AudioClip[] mm_clipBG = new AudioClip[4];
    /// <summary>
    /// Клипы (LP)
    /// </summary>
    public static AudioClip[] mm_clipLP = new AudioClip[0];
    /// <summary>
    /// Клипы (FX)
    /// </summary>
    public static Dictionary<string, AudioClip> md_clipFX = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Клипы (VC)(Fox)
    /// </summary>
    public static Dictionary<string, AudioClip> md_clipVCFox = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Клипы (VC)(Owl)
    /// </summary>
    public static Dictionary<string, AudioClip> md_clipVCOwl = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Клипы (VC)(Hedgehog)
    /// </summary>
    public static Dictionary<string, AudioClip> md_clipVCHedgehog = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Клипы (VC)(Mole)
    /// </summary>
    public static Dictionary<string, AudioClip> md_clipVCMole = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Клипы (VC)(Bat)
    /// </summary>
    public static Dictionary<string, AudioClip> md_clipVCBat = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Клипы (VC)(Spider)
    /// </summary>
    public static Dictionary<string, AudioClip> md_clipVCSpider = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Клипы (VC)(Rabbit)
    /// </summary>
    public static Dictionary<string, AudioClip> md_clipVCRabbit = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Клипы (VC)(ForAll)
    /// </summary>
    public static Dictionary<string, AudioClip> md_clipVCForAll = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Клипы (FX) сторисов
    /// </summary>
    public static AudioClip[,] mm_clipFXStories = new AudioClip[7, 2];

    /// <summary>
    /// Текущая фоновая музыка
    /// </summary>
    private static AudioSource m_currentBG;

    /// <summary>
    /// Инициализация всех плееров
    /// </summary>
    public void f_Init()
    {
        // Every static method that starts a coroutine (the fades and both music calls) runs it on
        // this stored instance. f_Init must therefore run before any of them, and those coroutines
        // end if this component's GameObject is disabled or destroyed.
        mc_this = this;
        // Music
        for (int i = 0; i < au_musicBG.Length; i++)
        {
            // Each pool is bound with GameObject.Find on a fixed name plus the slot index, here
            // au_musicBG_0 to au_musicBG_2. Find only sees active objects and returns null
            // otherwise, so a missing or inactive player makes GetComponent throw and stops the
            // rest of initialization.
            au_musicBG[i] = GameObject.Find("au_musicBG_" + i).GetComponent<AudioSource>();
        }
        // The array lengths set the names expected in the scene: au_soundLP_0 to au_soundLP_4 for
        // the five loop players.
        for (int i = 0; i < au_soundsLP.Length; i++)
        {
            au_soundsLP[i] = GameObject.Find("au_soundLP_" + i).GetComponent<AudioSource>();
        }
        // These are twenty FX players, au_soundFX_0 to au_soundFX_19, shared by f_PlayFX and
        // f_PlayStoryFX.
        for (int i = 0; i < au_soundsFX.Length; i++)
        {
            au_soundsFX[i] = GameObject.Find("au_soundFX_" + i).GetComponent<AudioSource>();
        }
        au_soundUI = GameObject.Find("au_sound_UI").GetComponent<AudioSource>();
        // Voice players au_soundVC_0 to au_soundVC_6 are picked in f_PlayVC by the animal enum's
        // integer value, so the slot order must follow the enum's order.
        for (int i = 0; i < au_soundsVC.Length; i++)
        {
            au_soundsVC[i] = GameObject.Find("au_soundVC_" + i).GetComponent<AudioSource>();
        }

        // UI clip indices 0 to 3 are the index argument of f_PlayUI. Resources.Load returns null
        // for a path with no AudioClip under a Resources folder, so a missing file is stored as
        // null and only shows up when it is played.
        mm_clipUI[0] = Resources.Load<AudioClip>(@"Audio/UI/ButtonPlay");
        mm_clipUI[1] = Resources.Load<AudioClip>(@"Audio/UI/ButtonBack");
        mm_clipUI[2] = Resources.Load<AudioClip>(@"Audio/UI/ButtonContinue");
        mm_clipUI[3] = Resources.Load<AudioClip>(@"Audio/UI/ButtonYovo");

        // Backgrounds 
        mm_clipBG[0] = Resources.Load<AudioClip>(@"Audio/BG/MainMenu");
        // BG slots are the track argument of f_PlayMusicBG: 0 for the main menu path, 1 for the
        // waiting room, 2 for the office and 3 for bye.
        mm_clipBG[1] = Resources.Load<AudioClip>(@"Audio/BG/WaitingRoom");
        mm_clipBG[2] = Resources.Load<AudioClip>(@"Audio/BG/Office");
        // Bye
        mm_clipBG[3] = Resources.Load<AudioClip>(@"Audio/BG/Bye");

        // Common
        // Sound FX
        md_clipFX.Add("MedicineChestHide", Resources.Load<AudioClip>(@"Audio/FX/Common/MedicineChestHide"));
        // Dictionary.Add throws on a key that is already present, and these static tables outlive
        // the scene, so a second f_Init call in the same run throws at the first FX entry. Keys
        // copy the asset file names and are case-sensitive, so "compress" and "Shampoo" must be
        // spelled exactly as written here.
        md_clipFX.Add("MedicineChestShow", Resources.Load<AudioClip>(@"Audio/FX/Common/MedicineChestShow"));
        md_clipFX.Add("OpenLocker", Resources.Load<AudioClip>(@"Audio/FX/Common/OpenLocker"));
        md_clipFX.Add("PickUp", Resources.Load<AudioClip>(@"Audio/FX/Common/PickUp"));
        md_clipFX.Add("PutDown", Resources.Load<AudioClip>(@"Audio/FX/Common/PutDown"));
        md_clipFX.Add("SelectCharacter", Resources.Load<AudioClip>(@"Audio/FX/Common/SelectCharacter"));
        md_clipFX.Add("WearCloth", Resources.Load<AudioClip>(@"Audio/FX/Common/WearCloth"));
        md_clipFX.Add("XRayHide", Resources.Load<AudioClip>(@"Audio/FX/Common/XRayHide"));
        md_clipFX.Add("XRayShow", Resources.Load<AudioClip>(@"Audio/FX/Common/XRayShow"));
        md_clipFX.Add("Magic", Resources.Load<AudioClip>(@"Audio/FX/Common/Magic"));
        md_clipFX.Add("Patch", Resources.Load<AudioClip>(@"Audio/FX/Common/Patch"));
        md_clipFX.Add("MixtureOpen", Resources.Load<AudioClip>(@"Audio/FX/Common/MixtureOpen"));
        md_clipFX.Add("MixtureDrop", Resources.Load<AudioClip>(@"Audio/FX/Common/MixtureDrop"));
        md_clipFX.Add("TaskCompleted", Resources.Load<AudioClip>(@"Audio/FX/Common/TaskCompleted"));
        md_clipFX.Add("Bird", Resources.Load<AudioClip>(@"Audio/FX/Common/Bird"));
        md_clipFX.Add("Bell", Resources.Load<AudioClip>(@"Audio/FX/Common/Bell"));
        md_clipFX.Add("Rabbit", Resources.Load<AudioClip>(@"Audio/FX/Common/Rabbit"));
        md_clipFX.Add("Squirell", Resources.Load<AudioClip>(@"Audio/FX/Common/Squirell"));
        md_clipFX.Add("HappyAll", Resources.Load<AudioClip>(@"Audio/FX/Common/HappyAll"));
        md_clipFX.Add("compress", Resources.Load<AudioClip>(@"Audio/FX/Common/compress"));
        md_clipFX.Add("tweezers", Resources.Load<AudioClip>(@"Audio/FX/Common/tweezers"));
        md_clipFX.Add("syringe", Resources.Load<AudioClip>(@"Audio/FX/Common/syringe"));
        md_clipFX.Add("Shampoo", Resources.Load<AudioClip>(@"Audio/FX/Common/Shampoo"));
        md_clipFX.Add("Comb", Resources.Load<AudioClip>(@"Audio/FX/Common/Comb"));
        md_clipFX.Add("Bandage", Resources.Load<AudioClip>(@"Audio/FX/Common/Bandage"));
        md_clipFX.Add("Needle", Resources.Load<AudioClip>(@"Audio/FX/Common/Needle"));
        md_clipFX.Add("NasalDrops", Resources.Load<AudioClip>(@"Audio/FX/Common/NasalDrops"));
        md_clipFX.Add("Cotton", Resources.Load<AudioClip>(@"Audio/FX/Common/Cotton"));
        md_clipFX.Add("Salve", Resources.Load<AudioClip>(@"Audio/FX/Common/Salve"));

        // Fox
        md_clipVCFox.Add("stomachache", Resources.Load<AudioClip>(@"Audio/FX/Fox/stomachache"));
        // Voice keys repeat across animals ("taste", "eat" and others), which is why each animal
        // has its own dictionary. f_PlayVC and f_GetAnimalAudioClip pick the dictionary by animal
        // before they look up the name.
        md_clipVCFox.Add("taste", Resources.Load<AudioClip>(@"Audio/FX/Fox/taste"));
        md_clipVCFox.Add("snot2", Resources.Load<AudioClip>(@"Audio/FX/Fox/snot2"));
        md_clipVCFox.Add("snot1", Resources.Load<AudioClip>(@"Audio/FX/Fox/snot1"));
        md_clipVCFox.Add("napkin", Resources.Load<AudioClip>(@"Audio/FX/Fox/napkin"));
        md_clipVCFox.Add("eat", Resources.Load<AudioClip>(@"Audio/FX/Fox/eat"));
        md_clipVCFox.Add("cough", Resources.Load<AudioClip>(@"Audio/FX/Fox/cough"));
        md_clipVCFox.Add("refusal", Resources.Load<AudioClip>(@"Audio/FX/Fox/refusal"));
        md_clipVCFox.Add("nasalDrop", Resources.Load<AudioClip>(@"Audio/FX/Fox/nasalDrop"));
        md_clipVCFox.Add("sigh", Resources.Load<AudioClip>(@"Audio/FX/Fox/sigh"));
        md_clipVCFox.Add("nose", Resources.Load<AudioClip>(@"Audio/FX/Fox/nose"));
        md_clipVCFox.Add("sneeze2", Resources.Load<AudioClip>(@"Audio/FX/Fox/sneeze2"));
        md_clipVCFox.Add("sneeze1", Resources.Load<AudioClip>(@"Audio/FX/Fox/sneeze1"));
        md_clipVCFox.Add("mixtureTaste", Resources.Load<AudioClip>(@"Audio/FX/Fox/mixtureTaste"));
        md_clipVCFox.Add("happy", Resources.Load<AudioClip>(@"Audio/FX/Fox/happy"));

        // Hedgehog
        md_clipVCHedgehog.Add("shampoo", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/shampoo"));
        md_clipVCHedgehog.Add("sighIdle", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/sighIdle"));
        md_clipVCHedgehog.Add("sighSting", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/sighSting"));
        md_clipVCHedgehog.Add("sighSalve", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/sighSalve"));
        md_clipVCHedgehog.Add("taste", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/taste"));
        md_clipVCHedgehog.Add("grumble", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/grumble"));
        md_clipVCHedgehog.Add("ouchSting", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/ouchSting"));
        md_clipVCHedgehog.Add("turn", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/turn"));
        md_clipVCHedgehog.Add("turnGrumble", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/turnGrumble"));
        md_clipVCHedgehog.Add("eat", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/eat"));
        md_clipVCHedgehog.Add("cry", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/cry"));
        md_clipVCHedgehog.Add("nose", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/nose"));
        md_clipVCHedgehog.Add("happy1", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/happy1"));
        md_clipVCHedgehog.Add("happy2", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/happy2"));
        md_clipVCHedgehog.Add("hop", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/hop"));
        md_clipVCHedgehog.Add("scratch", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/scratch"));
        md_clipVCHedgehog.Add("end", Resources.Load<AudioClip>(@"Audio/FX/Hedgehog/end"));
        
        // Owl
        md_clipVCOwl.Add("bandage1", Resources.Load<AudioClip>(@"Audio/FX/Owl/bandage1"));
        // Owl also has "ouchTemperature", the same key as in the ForAll table. Which clip plays
        // depends on the isForAll flag given to f_PlayVC or on the animal given to
        // f_GetAnimalAudioClip.
        md_clipVCOwl.Add("bandage2", Resources.Load<AudioClip>(@"Audio/FX/Owl/bandage2"));
        md_clipVCOwl.Add("ouch", Resources.Load<AudioClip>(@"Audio/FX/Owl/ouch"));
        md_clipVCOwl.Add("fright", Resources.Load<AudioClip>(@"Audio/FX/Owl/fright"));
        md_clipVCOwl.Add("sigh1", Resources.Load<AudioClip>(@"Audio/FX/Owl/sigh1"));
        md_clipVCOwl.Add("sigh2", Resources.Load<AudioClip>(@"Audio/FX/Owl/sigh2"));
        md_clipVCOwl.Add("taste", Resources.Load<AudioClip>(@"Audio/FX/Owl/taste"));
        md_clipVCOwl.Add("wings", Resources.Load<AudioClip>(@"Audio/FX/Owl/wings"));
        md_clipVCOwl.Add("tryFly", Resources.Load<AudioClip>(@"Audio/FX/Owl/tryFly"));
        md_clipVCOwl.Add("hurt", Resources.Load<AudioClip>(@"Audio/FX/Owl/hurt"));
        md_clipVCOwl.Add("scanner", Resources.Load<AudioClip>(@"Audio/FX/Owl/scanner"));
        md_clipVCOwl.Add("eat", Resources.Load<AudioClip>(@"Audio/FX/Owl/eat"));
        md_clipVCOwl.Add("lookHappy", Resources.Load<AudioClip>(@"Audio/FX/Owl/lookHappy"));
        md_clipVCOwl.Add("fly", Resources.Load<AudioClip>(@"Audio/FX/Owl/fly"));
        md_clipVCOwl.Add("stethoscope", Resources.Load<AudioClip>(@"Audio/FX/Owl/stethoscope"));
        md_clipVCOwl.Add("idle1", Resources.Load<AudioClip>(@"Audio/FX/Owl/idle1"));
        md_clipVCOwl.Add("idle2", Resources.Load<AudioClip>(@"Audio/FX/Owl/idle2"));
        md_clipVCOwl.Add("goodTemperature", Resources.Load<AudioClip>(@"Audio/FX/Owl/goodTemperature"));
        md_clipVCOwl.Add("ouchTemperature", Resources.Load<AudioClip>(@"Audio/FX/Owl/ouchTemperature"));
        md_clipVCOwl.Add("flap1", Resources.Load<AudioClip>(@"Audio/FX/Owl/flap1"));
        md_clipVCOwl.Add("flap2", Resources.Load<AudioClip>(@"Audio/FX/Owl/flap2"));

        // Mole
        md_clipVCMole.Add("ouch", Resources.Load<AudioClip>(@"Audio/FX/Mole/ouch"));
        md_clipVCMole.Add("taste", Resources.Load<AudioClip>(@"Audio/FX/Mole/taste"));
        md_clipVCMole.Add("mixtureHappy", Resources.Load<AudioClip>(@"Audio/FX/Mole/mixtureHappy"));
        md_clipVCMole.Add("eat", Resources.Load<AudioClip>(@"Audio/FX/Mole/eat"));
        md_clipVCMole.Add("mixtureTaste", Resources.Load<AudioClip>(@"Audio/FX/Mole/mixtureTaste"));
        md_clipVCMole.Add("cry", Resources.Load<AudioClip>(@"Audio/FX/Mole/cry"));
        md_clipVCMole.Add("bye", Resources.Load<AudioClip>(@"Audio/FX/Mole/bye"));
        md_clipVCMole.Add("drinkMixture", Resources.Load<AudioClip>(@"Audio/FX/Mole/drinkMixture"));
        md_clipVCMole.Add("bandageHappy", Resources.Load<AudioClip>(@"Audio/FX/Mole/bandageHappy"));
        md_clipVCMole.Add("salveHappy", Resources.Load<AudioClip>(@"Audio/FX/Mole/salveHappy"));
        md_clipVCMole.Add("сryLump", Resources.Load<AudioClip>(@"Audio/FX/Mole/сryLump"));

        // Bat
        md_clipVCBat.Add("ouchSyringe", Resources.Load<AudioClip>(@"Audio/FX/Bat/ouchSyringe"));
        md_clipVCBat.Add("hurtShort", Resources.Load<AudioClip>(@"Audio/FX/Bat/hurtShort"));
        md_clipVCBat.Add("taste", Resources.Load<AudioClip>(@"Audio/FX/Bat/taste"));
        md_clipVCBat.Add("needleHappy", Resources.Load<AudioClip>(@"Audio/FX/Bat/needleHappy"));
        md_clipVCBat.Add("eat", Resources.Load<AudioClip>(@"Audio/FX/Bat/eat"));
        md_clipVCBat.Add("sigh", Resources.Load<AudioClip>(@"Audio/FX/Bat/sigh"));
        md_clipVCBat.Add("mixtureTaste", Resources.Load<AudioClip>(@"Audio/FX/Bat/mixtureTaste"));
        md_clipVCBat.Add("nasalDrop", Resources.Load<AudioClip>(@"Audio/FX/Bat/nasalDrop"));
        md_clipVCBat.Add("napkin", Resources.Load<AudioClip>(@"Audio/FX/Bat/napkin"));
        md_clipVCBat.Add("sneeze", Resources.Load<AudioClip>(@"Audio/FX/Bat/sneeze"));
        md_clipVCBat.Add("shake", Resources.Load<AudioClip>(@"Audio/FX/Bat/shake"));
        md_clipVCBat.Add("tryOn", Resources.Load<AudioClip>(@"Audio/FX/Bat/tryOn"));
        md_clipVCBat.Add("flap", Resources.Load<AudioClip>(@"Audio/FX/Bat/flap"));

        // Spider
        md_clipVCSpider.Add("sighBandage1", Resources.Load<AudioClip>(@"Audio/FX/Spider/sighBandage1"));
        md_clipVCSpider.Add("sighCompress", Resources.Load<AudioClip>(@"Audio/FX/Spider/sighCompress"));
        md_clipVCSpider.Add("sighBandage2", Resources.Load<AudioClip>(@"Audio/FX/Spider/sighBandage2"));
        md_clipVCSpider.Add("afterDrink", Resources.Load<AudioClip>(@"Audio/FX/Spider/afterDrink"));
        md_clipVCSpider.Add("eat", Resources.Load<AudioClip>(@"Audio/FX/Spider/eat"));
        md_clipVCSpider.Add("refusal", Resources.Load<AudioClip>(@"Audio/FX/Spider/refusal"));
        md_clipVCSpider.Add("bye", Resources.Load<AudioClip>(@"Audio/FX/Spider/bye"));
        md_clipVCSpider.Add("happy1", Resources.Load<AudioClip>(@"Audio/FX/Spider/happy1"));
        md_clipVCSpider.Add("happy2", Resources.Load<AudioClip>(@"Audio/FX/Spider/happy2"));
        md_clipVCSpider.Add("happyAndHurt", Resources.Load<AudioClip>(@"Audio/FX/Spider/happyAndHurt"));
        md_clipVCSpider.Add("taste", Resources.Load<AudioClip>(@"Audio/FX/Spider/taste"));
        md_clipVCSpider.Add("tonometer1", Resources.Load<AudioClip>(@"Audio/FX/Spider/tonometer1"));
        md_clipVCSpider.Add("tonometer2", Resources.Load<AudioClip>(@"Audio/FX/Spider/tonometer2"));

        
        // Rabbit
        md_clipVCRabbit.Add("scanner", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/scanner"));
        md_clipVCRabbit.Add("stomachache1", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/stomachache1"));
        md_clipVCRabbit.Add("sigh1", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/sigh1"));
        md_clipVCRabbit.Add("sigh2", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/sigh2"));
        md_clipVCRabbit.Add("eat", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/eat"));
        md_clipVCRabbit.Add("refusal", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/refusal"));
        md_clipVCRabbit.Add("cry1", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/cry1"));
        md_clipVCRabbit.Add("cry2", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/cry2"));
        md_clipVCRabbit.Add("taste", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/taste"));
        md_clipVCRabbit.Add("happy", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/happy"));
        md_clipVCRabbit.Add("stomachache2", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/stomachache2"));
        md_clipVCRabbit.Add("mixtureTaste", Resources.Load<AudioClip>(@"Audio/FX/Rabbit/mixtureTaste"));

        // For All
        md_clipVCForAll.Add("drinkWater", Resources.Load<AudioClip>(@"Audio/FX/ForAll/drinkWater"));
        // These shared clips play on the calling animal's own voice player when f_PlayVC gets
        // isForAll true. f_GetAnimalAudioClip also returns them for any animal value that has no
        // case of its own.
        md_clipVCForAll.Add("highTemperature", Resources.Load<AudioClip>(@"Audio/FX/ForAll/highTemperature"));
        md_clipVCForAll.Add("ouchTemperature", Resources.Load<AudioClip>(@"Audio/FX/ForAll/ouchTemperature"));
        md_clipVCForAll.Add("pill", Resources.Load<AudioClip>(@"Audio/FX/ForAll/pill"));
        md_clipVCForAll.Add("sighDeep", Resources.Load<AudioClip>(@"Audio/FX/ForAll/sighDeep"));

        // Сторисы
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                // The loops load 7 × 2 clips named Story_i_j, with i the first array index and j
                // the second. f_PlayStoryFX reads them as [(int)animal, story], so animal value 2
                // with story 1 plays the clip loaded from Audio/FX/Stories/Story_2_1.
                mm_clipFXStories[i, j] = Resources.Load<AudioClip>(@"Audio/FX/Stories/Story_" + i + "_" + j);
            }
        }

    }

    /// <summary>
    /// Воспроизведение звука UI
    /// </summary>
    /// <param name="index">Индекс клипа</param>
    public static void f_PlayUI(int index)
    {
        // PlayOneShot layers each call over any UI sound still playing on the one shared source
        // instead of replacing its clip. index must be 0 to 3, or the array access throws
        // IndexOutOfRangeException.
        au_soundUI.PlayOneShot(mm_clipUI[index]);
    }    

    /// <summary>
    /// Установка громкости
    /// </summary>
    /// <param name="value">Громкость</param>
    public static void f_SetVolumeUI(int value)
    {
        // Only the UI source's volume changes here. The FX, voice, loop and music players keep
        // their own volumes, and the fade routines set those back to 1.
        au_soundUI.volume = value;
    }
    /// <summary>
    /// Остановка UI
    /// </summary>
    public static void f_StopUI() { au_soundUI.Stop(); }


    /// <summary>
    /// Получить клип FX звука
    /// </summary>
    /// <param name="name">Название</param>
    public static AudioClip f_GetFXAudioClip(string name)
    {
        // The indexer throws KeyNotFoundException for any name not added in f_Init. The clip is
        // only looked up, so the caller decides which player gets it.
        return md_clipFX[name];
    }

    /// <summary>
    /// Получить клип озвучки
    /// </summary>
    /// <param name="name">Название озвучки (а не клипа)</param>
    /// <param name="animal">Животное</param>
    public static AudioClip f_GetAnimalAudioClip(string name, C_Enums.Animal animal)
    {
        AudioClip _clip;
        switch (animal)
        {
            // Any animal value without its own case below gets the shared ForAll table instead of
            // an error. The name must then exist in that table, or the lookup throws
            // KeyNotFoundException.
            default: 
                _clip = md_clipVCForAll[name];
                break;
            case C_Enums.Animal.Fox: 
                _clip = md_clipVCFox[name];
                break;
            case C_Enums.Animal.Hedgehog: 
                _clip = md_clipVCHedgehog[name];
                break;
            case C_Enums.Animal.Owl: 
                _clip = md_clipVCOwl[name];
                break;
            case C_Enums.Animal.Mole: 
                _clip = md_clipVCMole[name];
                break;
            case C_Enums.Animal.Bat:
                _clip = md_clipVCBat[name];
                break;
            case C_Enums.Animal.Spider: 
                _clip = md_clipVCSpider[name];
                break;
            case C_Enums.Animal.Rabbit:
                _clip = md_clipVCRabbit[name];
                break;
        }
        return _clip;
    }

    /// <summary>
    /// Запуск FX звука
    /// </summary>
    /// <param name="name">Название клипа</param>
    public static void f_PlayFX(string name)
    {
        // The chosen player's clip is replaced outright. When all twenty players are busy this is
        // player 0, and its current sound is cut off.
        AudioSource _source = f_GetSourceFX();
        _source.clip = md_clipFX[name];
        // Volume goes back to 1 because the fade coroutine leaves players lowered while it runs.
        // If that fade is still in progress, it lowers this player again on its next frame and
        // stops it when the fade ends.
        _source.volume = 1f;
        _source.Play();
    }

    public static void f_PlayVC(string name, C_Enums.Animal animal, bool isForAll = false)
    {
        // Each animal owns one voice player, chosen by the enum's integer value, which must be 0
        // to 6. A new line for the same animal replaces the one it is speaking, while different
        // animals can speak at the same time.
        AudioSource _source = au_soundsVC[(int)animal];

        // isForAll switches only the clip table, not the player. A shared clip such as "pill"
        // still plays on the animal's own source and so interrupts that animal's current line.
        if (!isForAll)
        {
            switch (animal)
            {
                case C_Enums.Animal.Fox:
                    _source.clip = md_clipVCFox[name];
                    break;
                case C_Enums.Animal.Hedgehog:
                    _source.clip = md_clipVCHedgehog[name];
                    break;
                case C_Enums.Animal.Owl:
                    _source.clip = md_clipVCOwl[name];
                    break;
                case C_Enums.Animal.Mole:
                    _source.clip = md_clipVCMole[name];
                    break;
                case C_Enums.Animal.Bat:
                    _source.clip = md_clipVCBat[name];
                    break;
                case C_Enums.Animal.Spider:
                    _source.clip = md_clipVCSpider[name];
                    break;
                case C_Enums.Animal.Rabbit:
                    _source.clip = md_clipVCRabbit[name];
                    break;
            }
        }
        else
        {
            _source.clip = md_clipVCForAll[name];
        }
        _source.volume = 1f;
        _source.Play();
    }
    
    /// <summary>
    /// Воспроизведение звука сториса
    /// </summary>
    /// <param name="story">Порядковый номер сторис</param>
    /// <param name="animal">Животное</param>
    public static void f_PlayStoryFX(int story, C_Enums.Animal animal)
    {
        AudioSource _source = f_GetSourceFX();
        // Story clips go through the shared FX pool, so f_StopFXAll fades them too. story must be
        // 0 or 1 and the animal value 0 to 6 to stay inside the 7 × 2 table.
        _source.clip = mm_clipFXStories[(int)animal, story];
        _source.volume = 1f;
        _source.Play();
    }

    /// <summary>
    /// Остановка всех звуков сторисов
    /// </summary>
    /// <param name="story">Порядковый номер сторис</param>
    /// <param name="animal">Животное</param>
    public static void f_StopStoryFX(int story, C_Enums.Animal animal)
    {
        for (int i = 0; i < au_soundsFX.Length; i++)
        {
            // Players are matched by clip name, so every FX player holding any story clip is
            // stopped and emptied, whatever story and animal are passed. The check "if (clip)" is
            // Unity's test for a null or destroyed clip. Clearing the clip keeps a later call from
            // matching the same player again.
            if (au_soundsFX[i].clip && au_soundsFX[i].clip.name.Contains("Story"))
            {
                au_soundsFX[i].Stop();
                au_soundsFX[i].clip = null;
            }
        }
    }

    /// <summary>
    /// Остановка всех FX звуков
    /// </summary>
    public static void f_StopFXAll()
    {
        // The coroutine is started by its method name as a string, so renaming stopFXAll without
        // changing this string means StartCoroutine finds nothing and no fade happens.
        mc_this.StartCoroutine("stopFXAll");
    }
    
    /// <summary>
    /// Плавно останавливает все FX воспроизведения
    /// </summary>
    private IEnumerator stopFXAll()
    {
        float _step = 0f;
        while (_step < 1f) 
        {
            // _step rises by twice the frame time, so the fade lasts about half a second. At 60
            // frames per second each frame adds about 0.033, and volume steps 0.97, 0.93 and so on
            // over roughly 30 frames. Clamping at 1 makes the last frame set volume to exactly 0
            // and ends the loop.
            _step += Time.deltaTime * 2f;
            if (_step > 1f) _step = 1f;
            foreach (AudioSource _source in au_soundsFX)
            {
                _source.volume = 1f - _step;
            }
            yield return null;
        }
        // After the fade every player, busy or idle, is stopped, set back to full volume and
        // emptied. The next f_PlayFX therefore starts from a clean player at volume 1.
        foreach (AudioSource _source in au_soundsFX) 
        {
            _source.Stop();
            _source.volume = 1f;
            _source.clip = null;
        }        
    }

    /// <summary>
    /// Остановка всех озвучек
    /// </summary>
    public static void f_StopVCAll()
    {
        // All seven voice players fade together on the same half-second curve as the FX fade. Any
        // line an animal is speaking is cut.
        mc_this.StartCoroutine("stopVCAll");
    }

    /// <summary>
    /// Плавно останавливает все озвучки воспроизведения
    /// </summary>
    private IEnumerator stopVCAll()
    {
        float _step = 0f;
        while (_step < 1f)
        {
            _step += Time.deltaTime * 2f;
            if (_step > 1f) _step = 1f;
            foreach (AudioSource _source in au_soundsVC)
            {
                _source.volume = 1f - _step;
            }
            yield return null;
        }
        foreach (AudioSource _source in au_soundsVC)
        {
            _source.Stop();
            _source.volume = 1f;
            _source.clip = null;
        }
    }

    public static void f_StopVoicesWaitingRoom()
    {
        // This call uses nameof, so renaming stopVoicesWaitingRoom carries through here, unlike
        // the string-named coroutines in this class.
        mc_this.StartCoroutine(nameof(stopVoicesWaitingRoom));
    }

    private IEnumerator stopVoicesWaitingRoom()
    {
        float _step = 0f;
        while (_step < 1f)
        {
            _step += Time.deltaTime * 2f;
            if (_step > 1f) _step = 1f;
            // au_soundsWaitingRoom is the inspector-assigned array of the instance stored in
            // mc_this. Every element must be assigned, since setting the volume on an empty entry
            // throws and ends the coroutine.
            foreach (AudioSource _source in au_soundsWaitingRoom)
            {
                _source.volume = 1f - _step;
            }
            yield return null;
        }
        foreach (AudioSource _source in au_soundsWaitingRoom)
        {
            _source.Stop();
            _source.volume = 1f;
            _source.clip = null;
        }
    }

    /// <summary>
    /// Метод получает свободный источник FX звука
    /// </summary>
    private static AudioSource f_GetSourceFX()
    {
        // The first FX player is taken over only if every one is busy; the loop keeps the last
        // idle one, so the highest free index wins.
        AudioSource _source = au_soundsFX[0];
        // For example, with players 3 and 7 idle and the rest busy, the loop sets _source at j=3
        // and again at j=7, so player 7 is returned.
        for (int j = 0; j < au_soundsFX.Length; j++)
        {
            if (!au_soundsFX[j].isPlaying)
            {
                _source = au_soundsFX[j];
            }
        }
        return _source;
    }


    /// <summary>
    /// Запуск LP звука
    /// </summary>
    /// <param name="index">Индекс клипа</param>
    public static void f_PlayTimedLoop(int index)
    {
        // The highest free index is used, or the first player when all five are busy.
        AudioSource _source = au_soundsLP[f_GetSourceLPNumb()];
        // mm_clipLP starts as an empty array and f_Init does not fill it. index must fall within
        // whatever the array holds when this runs, or the access throws.
        _source.clip = mm_clipLP[index];
        _source.volume = 1f;
        _source.Play();        
    }

    /// <summary>
    /// Остановка одного из повторяющихся по времени фоновых звуков
    /// </summary>
    /// <param name="index">Индекс клипа</param>
    public static void f_StopTimedLoop(int index)
    {
        foreach (AudioSource _source in au_soundsLP)
        {
            if (_source.clip)
            {
                // Players are matched by clip name, not by slot. Every player holding that clip is
                // stopped and emptied, which also covers a clip that was started twice.
                if (_source.clip.name == mm_clipLP[index].name)
                {
                    _source.Stop();
                    _source.clip = null;
                }
            }
        }
    }

    /// <summary>
    /// Проверка воспроизведения по индексу
    /// </summary>
    /// <param name="index">Индекс клипа</param>
    public static bool f_CheckIfTimedLoop(int index)
    {
        foreach (AudioSource _source in au_soundsLP)
        {
            if (_source.clip)
            {
                // A clip stays assigned after a non-looping sound ends on its own. This therefore
                // returns true until the clip is cleared here or by a fade, not only while the
                // sound is audible.
                if (_source.clip.name == mm_clipLP[index].name)
                {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Запуск LP звука
    /// </summary>
    /// <param name="index">Индекс клипа</param>
    public static void f_PlayPermanentLoop(int index)
    {
        // This uses the same player rule as f_PlayTimedLoop, through f_GetSourceLP instead of the
        // index helper. Neither method sets AudioSource.loop, so whether the clip repeats depends
        // on how each player is set up.
        AudioSource _source = f_GetSourceLP();
        _source.clip = mm_clipLP[index];
        _source.volume = 1f;
        _source.Play();
    }        

    /// <summary>
    /// Остановка всех LP звуков
    /// </summary>
    public static void f_StopLPAll()
    {
        mc_this.StartCoroutine("stopLoops");
    }
    
    /// <summary>
    /// Плавно останавливает все LP воспроизведения
    /// </summary>
    private IEnumerator stopLoops()
    {
        float _step = 0f;
        while (_step < 1f) 
        {
            _step += Time.deltaTime * 2f;
            if (_step > 1f) _step = 1f;
            // This is the same half-second fade as for FX. Emptying the clips afterwards also
            // makes f_CheckIfTimedLoop return false for every index.
            foreach (AudioSource _source in au_soundsLP)
            {
                _source.volume = 1f - _step;
            }
            yield return null;
        }
        foreach (AudioSource _source in au_soundsLP) 
        {
            _source.Stop();
            _source.volume = 1f;
            _source.clip = null;
        }        
    }

    /// <summary>
    /// Метод получает свободный источник LP звука
    /// </summary>
    private static AudioSource f_GetSourceLP()
    {
        // Same scan as for FX: the last idle loop player is taken, and the first one is taken over
        // only when all five are playing.
        AudioSource _source = au_soundsLP[0];
        for (int i = 0; i < au_soundsLP.Length; i++)
        {
            if (!au_soundsLP[i].isPlaying)
            {
                _source = au_soundsLP[i];
            }
        }
        return _source;
    }

    /// <summary>
    /// Метод получает свободный источник LP звука, а так же возвращает его номер
    /// </summary>
    private static int f_GetSourceLPNumb()
    {        
        // This returns the slot index rather than the player. With slots 1 and 4 idle it returns
        // 4, and with all five busy it returns 0, so player 0's loop is replaced.
        int _numb = 0;
        for (int i = 0; i < au_soundsLP.Length; i++)
        {
            if (!au_soundsLP[i].isPlaying)
            {
                _numb = i;
            }
        }
        return _numb;
    }



    /// <summary>
    /// Воспроизведение трека
    /// </summary>
    /// <param name="track">Номер трека</param>
    public static void f_PlayMusicBG(int track)
    {
        // StartCoroutine with a method name passes track as the coroutine's single argument. This
        // call returns at once while the fade-in runs over the following frames.
        mc_this.StartCoroutine("playMusicBG", track);
    }
    /// <summary>
    /// Остановка текущего трека
    /// </summary>
    public static void f_StopCurrentMusicBG()
    {        
        // stopCurrentMusicBG reads m_currentBG before its first yield, and that part runs inside
        // this call. Calling this and then f_PlayMusicBG fades the old track out while the new one
        // fades in. In the opposite order m_currentBG already points to the new track, and that
        // track is the one faded out.
        mc_this.StartCoroutine("stopCurrentMusicBG");
    }
    /// <summary>
    /// Остановка всех треков
    /// </summary>
    public static void f_StopAllMusicBG()
    {
        // Every music player stops at once with no fade and is left at volume 0. playMusicBG
        // raises the volume from 0 itself, so a player reused afterwards still fades in.
        // m_currentBG keeps pointing at its last player.
        foreach (AudioSource _source in au_musicBG)
        {
            _source.Stop();
            _source.volume = 0f;
            _source.clip = null;
        }
    }

    /// <summary>
    /// A player that is still fading out counts as playing. This only turns true after that fade
    /// has finished and Stop has run.
    /// </summary>
    public static bool f_CheckIfNoMusic()
    {
        foreach (AudioSource _source in au_musicBG)
        {
            if (_source.isPlaying) return false;
        }
        return true;
    }


    /// <summary>
    /// Метод получает свободный источник музыки
    /// </summary>
    public static AudioSource f_GetSourceBG()
    {
        AudioSource _source = new AudioSource();
        for (int i = 0; i < au_musicBG.Length; i++)
        {
            // The scan skips the current track even when it is silent and keeps the last player
            // that is neither current nor playing. For example, with player 0 current and players
            // 1 and 2 idle, it returns 2.
            if (au_musicBG[i] != m_currentBG 
                && !au_musicBG[i].isPlaying)
            {
                _source = au_musicBG[i];
            }            
        }
        return _source;
    }
    /// <summary>
    /// Воспроизведение трека музыки
    /// </summary>
    /// <param name="track">Номер клипа</param>
    private IEnumerator playMusicBG(int track)
    {
        float _step = 0f;
        AudioSource _source = f_GetSourceBG();
        // m_currentBG is set before the fade starts, so a stop request made during the fade-in
        // targets this new track.
        m_currentBG = _source;
        _source.clip = mm_clipBG[track];
        _source.Play();
        while (_step < 1f)
        {
            // At 0.5 per second the fade-in takes about two seconds, and Lerp(0, 1, _step) equals
            // _step. Play and the first volume write happen in the same frame, before the first
            // yield.
            _step += Time.deltaTime * 0.5f;
            if (_step > 1f) _step = 1f;
             _source.volume = Mathf.Lerp(0f, 1f, _step);
            
            yield return null;
        }
    }
    private IEnumerator stopCurrentMusicBG()
    {
        float _step = 0f;    
        // m_currentBG must have been set by an earlier playMusicBG. Otherwise _source is null and
        // the volume read below throws.
        AudioSource _source = m_currentBG;    
        
        // The fade starts from the current volume, so a track still fading in, say at 0.4, goes
        // from 0.4 to 0 over the same two seconds instead of jumping to full first.
        float _start = _source.volume;
        float _end = 0f;
        
        while (_step < 1f)
        {
            _step += Time.deltaTime * 0.5f;
            if (_step > 1f) _step = 1f;
            _source.volume = Mathf.Lerp(_start, _end, _step);
            
            yield return null;
        }

        // After Stop, m_currentBG still refers to this player. f_GetSourceBG keeps skipping it
        // until the next playMusicBG makes another player current.
        _source.Stop();
        _source.clip = null;
    } 
}
