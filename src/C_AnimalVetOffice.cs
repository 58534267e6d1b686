using System.Collections;
using UnityEngine;
using Spine.Unity;

/// <summary>
/// Представляет собой базовый класс персонажа (пациента) для игровой сцены Ветеринарной клиники и назначенных к ней мини-игр
/// </summary>
public class C_AnimalVetOffice : C_Animal
{
    [SerializeField]
    private GameObject mh_objStoryBubble;
    [SerializeField]
    private Transform mh_objStoryBubbleTransf;
    [SerializeField]
    private SkeletonAnimation[] mmh_objStoryBubbleSkeletonAnim;

    [SerializeField]
    private ParticleSystem[] mmh_objParticles;

    //mini-games variables
    [SerializeField]
    private C_MedicineChestContainer mc_MedicineChestContainer;
    [SerializeField]
    private GameObject[] mmh_objHedgehogPatches;
    [SerializeField]
    private MeshRenderer[] mmh_objSalveMeshRenderer;
    [SerializeField]
    private MeshRenderer[] mmh_objLeavesMeshRenderer;
    [SerializeField]
    private SpriteRenderer mh_objStoryFadderSprRend;
    private bool m_isInTransition;
    private bool m_playVoice;
    //mini-games variables
    /// <summary>
    /// Переводит персонажа в исходное состояние
    /// </summary>
    public override void f_ResetAnimal()
    {
        m_isInTransition = false;
        f_SetPlayVoiceState(true);
        StopAllCoroutines();
        base.f_ResetAnimal();
        f_GetCollider().enabled = false;
        foreach (SkeletonAnimation element in mmh_objStoryBubbleSkeletonAnim)
        {
            element.gameObject.SetActive(false);
        }

        foreach (ParticleSystem element in mmh_objParticles)
        {
            element.Stop();
        }
        //mini-games variable reset
        foreach (GameObject element in mmh_objHedgehogPatches)
        {
            element.SetActive(false);
        }
        //mini-games variable reset
        foreach (MeshRenderer element in mmh_objSalveMeshRenderer)
        {
            element.material.color = new Color(1, 1, 1, 0);
        }
    }

    /// <summary>
    /// Открывает историю болезни
    /// </summary>
    public void f_ShowStory()
    {
        mh_objStoryBubbleTransf.localScale = Vector2.zero;
        mh_objStoryBubbleTransf.position = Vector3.zero;
        f_SetStoryBubbleState(true);
        f_SetPlayVoiceState(false);
        StartCoroutine("showStory");
    }

    /// <summary>
    /// Возвращает набор спецэффектов для анимации перемещения пациента
    /// </summary>
    /// <returns>набор спецэффектов для анимации перемещения пациента</returns>
    public ParticleSystem[] f_GetParticles()
    {
        return mmh_objParticles;
    }

    /// <summary>
    /// Анимирует показ истории болезни
    /// </summary>
    /// <returns>обработчик</returns>
    public IEnumerator showStory()
    {
        // The mission type returned for this animal indexes the story bubble array, so every
        // mission type in use needs a matching element in the serialized array.
        mmh_objStoryBubbleSkeletonAnim[C_GameScenes.f_GetMissionType((int)f_GetAnimalType())].gameObject.SetActive(true);
        // Clearing the track and restoring the setup pose first makes a bubble shown again start
        // from its first frame instead of where the previous run stopped.
        mmh_objStoryBubbleSkeletonAnim[C_GameScenes.f_GetMissionType((int)f_GetAnimalType())].state.SetEmptyAnimation(0, 0);
        mmh_objStoryBubbleSkeletonAnim[C_GameScenes.f_GetMissionType((int)f_GetAnimalType())].skeleton.SetToSetupPose();
        float step = 0f;
        C_Audio.f_PlayStoryFX(C_GameScenes.f_GetMissionType((int)f_GetAnimalType()), f_GetAnimalType());
        // The returned track entry is kept so that the scene step is advanced only after this
        // one-shot animation has completed, not when the scale tween ends.
        Spine.TrackEntry track = mmh_objStoryBubbleSkeletonAnim[C_GameScenes.f_GetMissionType((int)f_GetAnimalType())].state.SetAnimation(0, "animation", false);
        Color colorFrom = new Color(0, 0, 0, 0);
        Color colorTo = new Color(0, 0, 0, 0.75f);

        // The tween lasts about one second of scaled time, because step grows by Time.deltaTime
        // each frame and is clamped to 1.
        while (step < 1)
        {
            step += Time.deltaTime;

            // Clamping keeps the last frame at exactly full scale and full fade; with a 0.05 delta
            // at step 0.98 it would reach 1.03 without it.
            step = step > 1 ? 1 : step;

            mh_objStoryBubbleTransf.localScale = C_Math.Berp(Vector2.zero, Vector2.one, step);
            // The fade reaches its full 0.75 alpha once step passes 0.45 and then stays there. For
            // example, at step 0.225 InverseLerp gives 0.5, so alpha is about 0.375.
            mh_objStoryFadderSprRend.color = Color.Lerp(colorFrom, colorTo, Mathf.InverseLerp(0f, 0.45f, step));
            yield return null;
        }

        // If the bubble animation is longer than the tween, the coroutine keeps waiting here, so
        // the next step starts only when both have finished.
        yield return new WaitForSpineAnimationComplete(track);

        // Calling this advances the main scene flow; if the coroutine is stopped before this line,
        // the scene does not advance.
        C_GameScenes.f_GetScene(C_GameScenes.f_GetCurrentMainScene()).f_SwitchToNextStep(true);
    }

    /// <summary>
    /// Определяет, является ли указанное значение не меньше масштаба истории болезни
    /// </summary>
    /// <param name="value">указанное значение</param>
    /// <returns>true or false</returns>
    public bool f_CompareStoryBubbleScale(float value)
    {
        // Returns true when the bubble's X scale is at most the value, which is the opposite of
        // the summary above. Only X is checked, because both axes are scaled together.
        return mh_objStoryBubbleTransf.localScale.x <= value;
    }

    /// <summary>
    /// Закрывает историю болезни
    /// </summary>
    public void f_HideStory()
    {
        // Stops showStory first, so its pending step switch never fires, and the shrink starts
        // from whatever scale the bubble has reached.
        StopAllCoroutines();
        f_SetPlayVoiceState(true);
        StartCoroutine("hideStory");
    }

    /// <summary>
    /// Анимирует закрытие истории болезни
    /// </summary>
    /// <returns>обработчик</returns>
    public IEnumerator hideStory()
    {
        float step = 0f;
        // Starting from the current scale and colour lets a hide that interrupts the show continue
        // smoothly instead of jumping to full size.
        Vector2 from = mh_objStoryBubbleTransf.localScale;
        C_Audio.f_StopStoryFX(C_GameScenes.f_GetMissionType((int)f_GetAnimalType()), f_GetAnimalType());
        // Resets the time scale before queuing the idle loop, in case earlier code changed it, so
        // the idle plays at normal speed.
        f_GetAnimalSkeletonAnimation().state.TimeScale = 1f;
        // The idle animation name is built from the mission type number, as in "0_Idle_0", so the
        // skeleton must contain such an animation for every mission type.
        f_GetAnimalSkeletonAnimation().state.SetAnimation(0, C_GameScenes.f_GetMissionType((int)f_GetAnimalType()) + "_Idle_0", true);
        Color colorFrom = mh_objStoryFadderSprRend.color;
        Color colorTo = new Color(0, 0, 0, 0);
        

        while (step < 1)
        {
            step += Time.deltaTime;

            step = step > 1 ? 1 : step;

            // Sinerp gives an eased curve on the same 0 to 1 range; scale and fade share it, so
            // both finish together.
            mh_objStoryBubbleTransf.localScale = Vector2.Lerp(from, Vector2.zero, C_Math.Sinerp(0, 1, step));
            mh_objStoryFadderSprRend.color = Color.Lerp(colorFrom, colorTo, C_Math.Sinerp(0, 1, step));
            yield return null;
        }

        // The bubble object is turned off only after the shrink finishes, so it stays visible
        // while it animates.
        f_SetStoryBubbleState(false);

        C_GameScenes.f_GetScene(C_GameScenes.f_GetCurrentMainScene()).f_SwitchToNextStep(true);
    }

    /// <summary>
    /// Задает состояние окна истории болезни
    /// </summary>
    /// <param name="state">tue or false</param>
    public void f_SetStoryBubbleState(bool state)
    {
        mh_objStoryBubble.SetActive(state);
    }

    /// <summary>
    /// Возвращает состояние окна истории болезни
    /// </summary>
    /// <returns>true or false</returns>
    public bool f_GetStoryBubbleState()
    {
        // Uses activeInHierarchy, so this returns false while any parent is inactive, even if the
        // bubble itself is set active.
        return mh_objStoryBubble.activeInHierarchy;
    }

    /// <summary>
    /// Задает состояние для озвучки характера болезни
    /// </summary>
    /// <param name="state">true or false</param>
    public void f_SetPlayVoiceState(bool state)
    {
        m_playVoice = state;
    }

    /// <summary>
    /// Возвращает состояние для озвучки характера болезни
    /// </summary>
    /// <returns>true or false</returns>
    public bool f_GetPlayVoiceState()
    {
        return m_playVoice;
    }

    /// <summary>
    /// Анимация пациента за процессом выполнения манипуляции
    /// </summary>
    public virtual void f_AnimalReaction()
    {
        // While the patient is playing a reaction, further calls do nothing, so repeated input
        // cannot restart the animation partway through.
        if (!m_isInTransition)
        {
            switch (f_GetAnimalType())
            {
                case C_Enums.Animal.Fox:
                    switch (C_GameScenes.f_GetMissionType((int)f_GetAnimalType()))
                    {
                        case 0:
                            switch (mc_MedicineChestContainer.f_GetStepNum())
                            {
                                // At step 5 the drop animation plays once and then loops the
                                // waiting pose; the medicine chest uses the same track for its own
                                // pause.
                                case 5:
                                    C_Audio.f_PlayFX("NasalDrops");
                                    Spine.TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_NasalDrops_2", false);
                                    // Queued with a zero delay, so the loop begins as soon as the
                                    // one-shot drop animation ends.
                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_NasalDrops_1", true, 0);
                                    // The step number goes up by one when this track completes,
                                    // which moves the next call into case 6.
                                    f_SetTransitionPause(track);
                                    mc_MedicineChestContainer.f_SetTransitionPause(track, false, 0.5f, false);
                                    break;
                                // At step 6 the step goes up again after loopTrack; the idle queued
                                // after it takes over only once loopTrack is interrupted, because
                                // it loops.
                                case 6:
                                    C_Audio.f_PlayFX("NasalDrops");
                                    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "0_NasalDrops_2", false);
                                    Spine.TrackEntry loopTrack = f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "0_NasalDrops_3", true, 0);
                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "Idle", true, 0);
                                    f_SetTransitionPause(loopTrack);
                                    // The last argument is true only at this final step, which
                                    // differs from step 5; what it controls lives in the medicine
                                    // chest container.
                                    mc_MedicineChestContainer.f_SetTransitionPause(loopTrack, false, -1f, true);
                                    break;
                            }
                            break;
                    }
                    break;
                // Mirrors the Fox branch with the "1_" animation names and mission type 1; other
                // animals and mission types get no reaction here.
                case C_Enums.Animal.Bat:
                    switch (C_GameScenes.f_GetMissionType((int)f_GetAnimalType()))
                    {
                        case 1:
                            switch (mc_MedicineChestContainer.f_GetStepNum())
                            {
                                case 5:
                                    C_Audio.f_PlayFX("NasalDrops");
                                    Spine.TrackEntry track = f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_NasalDrops_2", false);
                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_NasalDrops_1", true, 0);
                                    f_SetTransitionPause(track);
                                    mc_MedicineChestContainer.f_SetTransitionPause(track, false, 0.5f, false);
                                    break;
                                case 6:
                                    C_Audio.f_PlayFX("NasalDrops");
                                    f_GetAnimalSkeletonAnimation().state.SetAnimation(0, "1_NasalDrops_2", false);
                                    Spine.TrackEntry loopTrack = f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_NasalDrops_3", true, 0);
                                    f_GetAnimalSkeletonAnimation().state.AddAnimation(0, "1_Idle_2", true, 0);
                                    f_SetTransitionPause(loopTrack);
                                    mc_MedicineChestContainer.f_SetTransitionPause(loopTrack, false, -1f, true);
                                    break;
                            }
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Возвращает объекты нанесения мази
    /// </summary>
    /// <returns>объекты нанесения мази</returns>
    public GameObject[] f_GetHedgehogPatches()
    {
        return mmh_objHedgehogPatches;
    }

    /// <summary>
    /// Возвращает сетку с листьями зверей
    /// </summary>
    /// <returns>сетку с листьями зверей</returns>
    public MeshRenderer[] f_GetLeavesMeshRenderers()
    {
        return mmh_objLeavesMeshRenderer;
    }

    /// <summary>
    /// Возвращает сетку с мазью зверей
    /// </summary>
    /// <returns>сетку с мазью зверей</returns>
    public MeshRenderer[] f_GetSalveMeshRenderers()
    {
        return mmh_objSalveMeshRenderer;
    }

    /// <summary>
    /// Вызывает обработчик перехода между адекватными состояниями пациента
    /// </summary>
    /// <param name="track">информация о завершении анимации</param>
    public void f_SetTransitionPause(Spine.TrackEntry track)
    {
        // Uses the string overload so that StopAllCoroutines in reset or hide can also stop this
        // pause.
        StartCoroutine("setTransitionPause", track);
    }

    /// <summary>
    /// Обрабатывает переходы между состояниями пациента
    /// </summary>
    /// <param name="track">информация о завершении анимации</param>
    /// <returns>обработчик</returns>
    private IEnumerator setTransitionPause(Spine.TrackEntry track)
    {
        // The flag blocks f_AnimalReaction until the track completes. If this coroutine is stopped
        // early, reset clears the flag again.
        m_isInTransition = true;
        yield return new WaitForSpineAnimationComplete(track);
        m_isInTransition = false;
        // Moves the shared medicine chest step forward, and that step decides which case of
        // f_AnimalReaction runs next.
        mc_MedicineChestContainer.f_SetStepNum(mc_MedicineChestContainer.f_GetStepNum() + 1);
    }

    /// <summary>
    /// Запускает персонажа
    /// </summary>
    public override void f_StartAnimal()
    {
        base.f_StartAnimal();
        f_GetAnimal().SetActive(true);
        // The handlers are added on each start and removed in OnDisable; starting twice without a
        // disable in between subscribes them twice.
        f_GetAnimalSkeletonAnimation().state.Start += StateOnStart;
        f_GetAnimalSkeletonAnimation().state.Complete += StateOnComplete;
        f_GetAnimalSkeletonAnimation().state.Interrupt += StateOnInterrupt;
        f_GetAnimalSkeletonAnimation().state.Event += OnEvent;
    }

    /// <summary>
    /// Событие, вызываемое в определенной точке анимации
    /// </summary>
    /// <param name="trackEntry">запись анимации</param>
    /// <param name="e">событие анимации</param>
    public virtual void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {

    }

    /// <summary>
    /// Событие, вызываемое при прерывании данной записи от другой записи анимации
    /// </summary>
    /// <param name="trackEntry">запись анимации</param>
    public virtual void StateOnInterrupt(Spine.TrackEntry trackEntry)
    {

    }

    /// <summary>
    /// Событие, вызываемое при полном завершении записи анимации
    /// </summary>
    /// <param name="trackEntry">запись анимации</param>
    public virtual void StateOnComplete(Spine.TrackEntry trackEntry)
    {

    }

    /// <summary>
    /// Событие, вызываемое при запуске анимации для этой записи
    /// </summary>
    /// <param name="trackEntry">запись анимации</param>
    public virtual void StateOnStart(Spine.TrackEntry trackEntry)
    {

    }

    /// <summary>
    /// Закрывает события анимации при перемещении к другой сцене
    /// </summary>
    private void OnDisable()
    {
        f_GetAnimalSkeletonAnimation().state.Start -= StateOnStart;
        f_GetAnimalSkeletonAnimation().state.Complete -= StateOnComplete;
        f_GetAnimalSkeletonAnimation().state.Interrupt -= StateOnInterrupt;
        f_GetAnimalSkeletonAnimation().state.Event -= OnEvent;
    }

    /// <summary>
    /// Проверяет, совпадает ли вид предмета и текущая стадия ожидания соответствующей манипуляции
    /// </summary>
    /// <param name="item">вид предмета</param>
    /// <param name="step">стадия ожидания соответствующей манипуляции</param>
    /// <returns>true or false</returns>
    public virtual bool f_CheckPair(C_Enums.Item item, int step)
    {
        // A step of -1 matches any stage, so only the item type is compared. Because && binds
        // tighter than ||, either full pair is enough on its own.
        if (f_GetTempObjectMed().f_GetObjectType() == (int)item && f_GetStepMed() == step || f_GetTempObjectMed().f_GetObjectType() == (int)item && step == -1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Определяет, является ли переданный объект объектом для взаимодействия с курсором
    /// </summary>
    /// <param name="coll">игровой объект-взаимодействия с курсором</param>
    /// <param name="tag">искомый идентификатор</param>
    /// <returns>true or false</returns>
    public bool f_CheckCollider(Collider2D coll, string tag)
    {
        if (coll && coll.CompareTag(tag))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Определяет, принадлежат ли координаты переданного vector2 в границы узакан-го объекта
    /// </summary>
    /// <param name="coll">игровой объект-взаимодействия с курсором</param>
    /// <param name="mousePos">позиция курсора</param>
    /// <param name="minX">нижняя граница по оси X</param>
    /// <param name="maxX">верхняя граница по оси X</param>
    /// <param name="minY">нижняя граница по оси Y</param>
    /// <param name="maxY">верхняя граница по оси Y</param>
    /// <returns>true or false</returns>
    public bool f_CheckBounds(Collider2D coll, Vector2 mousePos, float minX, float maxX, float minY, float maxY)
    {
        bool[] checks = new bool[4] { false, false, false, false };
        // The limits are fractions of the collider bounds and -1 switches a side off. For example,
        // with min.x 2, size.x 4 and minX 0.25, the cursor must have X of at least 3.
        if (minX == -1f || mousePos.x >= coll.bounds.min.x + coll.bounds.size.x * minX)
        {
            checks[0] = true;
        }
        if (maxX == -1f || mousePos.x <= coll.bounds.min.x + coll.bounds.size.x * maxX)
        {
            checks[1] = true;
        }
        if (minY == -1f || mousePos.y >= coll.bounds.min.y + coll.bounds.size.y * minY)
        {
            checks[2] = true;
        }
        if (maxY == -1f || mousePos.y <= coll.bounds.min.y + coll.bounds.size.y * maxY)
        {
            checks[3] = true;
        }

        // All four checks must pass, so a single failed side rejects the point.
        foreach (var item in checks)
        {
            if (!item)
            {
                return false;
            }
        }


        return true;
    }

    ////////mini-games//////////////
    /// <summary>
    /// Возвращает текущий предмет манипуляции
    /// </summary>
    /// <returns>текущий предмет манипуляции</returns>
    public virtual C_DragObject f_GetTempObjectMed()
    {
        return mc_MedicineChestContainer.f_GetTempObject();
    }

    /// <summary>
    /// Возвращает источник звукового эффекта аптечки
    /// </summary>
    /// <returns>источник звукового эффекта аптечки</returns>
    public AudioSource f_GetAudioSourceMed()
    {
        return mc_MedicineChestContainer.f_GetAudioSource();
    }

    /// <summary>
    /// Возвращает панель со списком заданий
    /// </summary>
    /// <returns>панель со списком заданий</returns>
    public C_UIElement f_GetTaskBar()
    {
        return C_UIPanel.f_GetElement(C_Enums.UIElement.TasksBar);
    }

    /// <summary>
    /// Возвращает название анимации, проигрыываемаей в указанной дорожке
    /// </summary>
    /// <param name="trackIndex">указанная дорожка</param>
    /// <returns>название анимации</returns>
    private string f_GetCurrentAnimationName(int trackIndex)
    {
        // GetCurrent returns null when the track is empty, so this call needs an animation playing
        // on that track.
        return f_GetAnimalSkeletonAnimation().state.GetCurrent(trackIndex).Animation.Name;
    }

    /// <summary>
    /// Возвращает следующую анимацию
    /// </summary>
    /// <param name="trackIndex">указанная дорожка</param>
    /// <returns>следующая анимация</returns>
    private Spine.TrackEntry f_GetNextAnimation(int trackIndex)
    {
        // The next field is null when nothing is queued after the current entry, and
        // f_CheckifAnimationSingle relies on that.
        return f_GetAnimalSkeletonAnimation().state.GetCurrent(trackIndex).next;
    }

    /// <summary>
    /// Определяет, является ли переданная анимация последней анимацией в процессе манипуляции
    /// </summary>
    /// <param name="trackIndex">указанная дорожка</param>
    /// <returns>true or false</returns>
    public bool f_CheckifAnimationSingle(int trackIndex)
    {
        if (f_GetNextAnimation(trackIndex) == null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Проверяет, равны ли указанная анимация текущей анимации
    /// </summary>
    /// <param name="trackIndex">указанная дорожка</param>
    /// <param name="currentAnimation">тестируемая анимация</param>
    /// <returns>true or false</returns>
    public bool f_CheckIfAnimalAnimationEquals(int trackIndex, string currentAnimation)
    {
        if (f_GetCurrentAnimationName(trackIndex).Equals(currentAnimation))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Проверяет, является ли переданная анимация (1) текущей анимацией и (2) последней анимацией в процессе манипуляции?
    /// </summary>
    /// <param name="trackIndex">указанная дорожка</param>
    /// <param name="currentAnimation">тестируемая анимация</param>
    /// <returns>true or false</returns>
    public bool f_CheckIfAnimalAnimationEqualsAndSingle(int trackIndex, string currentAnimation)
    {
        if (f_CheckIfAnimalAnimationEquals(trackIndex, currentAnimation) && f_CheckifAnimationSingle(trackIndex))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Возвращает стадию ожидания соответствующей манипуляции
    /// </summary>
    /// <returns>стадия ожидания соответствующей манипуляции</returns>
    public virtual int f_GetStepMed()
    {
        return mc_MedicineChestContainer.f_GetStepNum();
    }

    /// <summary>
    /// Возвращает название анимации, проигрываемой в указанной дорожке для указанного предмета
    /// </summary>
    /// <param name="trackIndex">указанная дорожка</param>
    /// <param name="item">указанный предмет</param>
    /// <returns>название анимации</returns>
    private string f_GetCurrentItemAnimationNameMed(int trackIndex, C_Enums.Item item)
    {
        // Takes the skeleton straight from the container, while the next-animation check below
        // goes through the held item; both should point at the same object.
        return mc_MedicineChestContainer.f_GetCurrentItemSkeletonAnimation(item).state.GetCurrent(trackIndex).Animation.Name;
    }

    /// <summary>
    /// Возвращает следующую анимацию для указанного предмета
    /// </summary>
    /// <param name="trackIndex">указанная дорожка</param>
    /// <param name="item">указанный предмет</param>
    /// <returns>слеющая анимация для указанного предмета</returns>
    private Spine.TrackEntry f_GetCurrentItemNextAnimation(int trackIndex, C_Enums.Item item)
    {
        return f_GetCurrentItemSkeletonAnimationMed(item).state.GetCurrent(trackIndex).next;
    }

    /// <summary>
    /// Проверяет, является ли указанная анимация текущей анимацией для указанного предмета
    /// </summary>
    /// <param name="item">указанный предмет</param>
    /// <param name="trackIndex">указанная дорожка</param>
    /// <param name="currentAnimation">тестируемая анимация</param>
    /// <returns>true or false</returns>
    public bool f_CheckIfItemAnimationEquals(C_Enums.Item item, int trackIndex, string currentAnimation)
    {
        if (f_GetCurrentItemAnimationNameMed(trackIndex, item).Equals(currentAnimation))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Проверяет, является ли указанная анимация последней анимацией в процессе манипуляции для указанного предмета
    /// </summary>
    /// <param name="item">указанный предмет</param>
    /// <param name="trackIndex">указанная дорожка</param>
    /// <returns>true or false</returns>
    public bool f_CheckIfItemAnimationSingle(C_Enums.Item item, int trackIndex)
    {
        if (f_GetCurrentItemNextAnimation(trackIndex, item) == null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Возвращает текущую анимацию для указанного предмета
    /// </summary>
    /// <param name="item">указанный предмет</param>
    /// <returns>текущая анимация для указанного предмета</returns>
    public Spine.Unity.SkeletonAnimation f_GetCurrentItemSkeletonAnimationMed(C_Enums.Item item)
    {
        // Needs the held drag object to carry a C_MedicineChestItem whose additional object for
        // this item has a SkeletonAnimation.
        return f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(item).GetComponent<Spine.Unity.SkeletonAnimation>();
    }

    /// <summary>
    /// Возвращает спрайт-рендерер для указанного предмета
    /// </summary>
    /// <param name="item">указанный предмет</param>
    /// <returns>спрайт-рендерер для указанного предмета</returns>
    public SpriteRenderer f_GetCurrentItemChildrenSpriteRendererMed(C_Enums.Item item)
    {
        return f_GetTempObjectMed().GetComponent<C_MedicineChestItem>().f_GetAdditionalObject(item).GetComponentInChildren<SpriteRenderer>();
    }


    /// <summary>
    /// Обрабатывает взаимодействие предмета "Миксер для медикаментов и лекарственных трав" с персонажем
    /// </summary>
    /// <param name="storyType">Вид мини-игры (история болезни)</param>
    /// <param name="coll">игровой объект-цель</param>
    /// <param name="mousePos">позиция курсора</param>
    /// <param name="tasksCompl">Кол-во выполенных заданий</param>
    public virtual void f_Mixture(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {

    }

    /// <summary>
    /// Обрабатывает взаимодействие предмета "Набор для наложения повязки" с персонажем
    /// </summary>
    /// <param name="storyType">Вид мини-игры (история болезни)</param>
    /// <param name="coll">игровой объект-цель</param>
    /// <param name="mousePos">позиция курсора</param>
    /// <param name="tasksCompl">Кол-во выполенных заданий</param>
    public virtual void f_Bandage(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {

    }

    /// <summary>
    /// Обрабатывает взаимодействие предмета "Вата" с персонажем
    /// </summary>
    /// <param name="storyType">Вид мини-игры (история болезни)</param>
    /// <param name="coll">игровой объект-цель</param>
    /// <param name="mousePos">позиция курсора</param>
    /// <param name="tasksCompl">Кол-во выполенных заданий</param>
    public virtual void f_Cotton(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {

    }

    /// <summary>
    /// Обрабатывает взаимодействие предмета "Шприц" с персонажем
    /// </summary>
    /// <param name="storyType">Вид мини-игры (история болезни)</param>
    /// <param name="coll">игровой объект-цель</param>
    /// <param name="mousePos">позиция курсора</param>
    /// <param name="tasksCompl">Кол-во выполенных заданий</param>
    public virtual void f_Needle(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {

    }

    /// <summary>
    /// Обрабатывает взаимодействие предмета "Расческа" с персонажем
    /// </summary>
    /// <param name="storyType">Вид мини-игры (история болезни)</param>
    /// <param name="coll">игровой объект-цель</param>
    /// <param name="mousePos">позиция курсора</param>
    /// <param name="tasksCompl">Кол-во выполенных заданий</param>
    public virtual void f_Comb(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {

    }

    /// <summary>
    /// Обрабатывает взаимодействие предмета "Шампунь от паразитов" с персонажем
    /// </summary>
    /// <param name="storyType">Вид мини-игры (история болезни)</param>
    /// <param name="coll">игровой объект-цель</param>
    /// <param name="mousePos">позиция курсора</param>
    /// <param name="tasksCompl">Кол-во выполенных заданий</param>
    public virtual void f_Shampoo(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {

    }

    /// <summary>
    /// Обрабатывает взаимодействие предмета "Заживляющая мазь" с персонажем
    /// </summary>
    /// <param name="storyType">Вид мини-игры (история болезни)</param>
    /// <param name="coll">игровой объект-цель</param>
    /// <param name="mousePos">позиция курсора</param>
    /// <param name="tasksCompl">Кол-во выполенных заданий</param>
    public virtual void f_Salve(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {

    }

    /// <summary>
    /// Обрабатывает взаимодействие предмета "Солнцезащитный крем" с персонажем
    /// </summary>
    /// <param name="storyType">Вид мини-игры (история болезни)</param>
    /// <param name="coll">игровой объект-цель</param>
    /// <param name="mousePos">позиция курсора</param>
    /// <param name="tasksCompl">Кол-во выполенных заданий</param>
    public virtual void f_SunCream(int storyType, Collider2D coll, Vector3 mousePos, int tasksCompl)
    {

    }

    /// <summary>
    /// Обрабатывает взаимодействие предмета по умолчанию (например, "Пипетка с каплями в нос") с персонажем
    /// </summary>
    /// <param name="coll">игровой объект-цель</param>
    /// <param name="mousePos">позиция курсора</param>
    public virtual void f_DefaultInstrument(Collider2D coll, Vector3 mousePos)
    {
        // Holding the item on a collider tagged "Animal" builds up time; after 2 seconds the item
        // is released. With smoothDeltaTime around 0.016 this takes roughly 125 frames.
        if (f_CheckCollider(coll, "Animal") && f_GetCollideReleaseMed() < 2f)
        {
            f_SetCollideReleaseMed(f_GetCollideReleaseMed() + Time.smoothDeltaTime);
        }
        else
        if (f_CheckCollider(coll, "Animal") && f_GetCollideReleaseMed() >= 2f)
        {
            // The release runs on every call while the timer stays at or above 2 and the cursor
            // stays on the animal, because this branch does not reset the timer.
            f_ReleaseItem(true);
            f_SetReleasedStaeMed(true);
        }
        else
        if (!f_CheckCollider(coll, "Animal") && f_GetCollideReleaseMed() != 0)
        {
            f_SetCollideReleaseMed(0);
        }
    }

    /// <summary>
    /// Задает время нахождения текущего предмета в целевом объекте
    /// </summary>
    /// <param name="time">время нахождения текущего предмета в целевом объекте</param>
    public void f_SetColliderTimerMed(float time)
    {
        mc_MedicineChestContainer.f_SetCollideTimer(time);
    }

    /// <summary>
    /// Возвращает время нахождения курсора в целевом объекте
    /// </summary>
    /// <returns>время нахождения курсора в целевом объекте</returns>
    public float f_GetCollideTimerMed()
    {
        return mc_MedicineChestContainer.f_GetCollideTimer();
    }

    /// <summary>
    /// Задает время удержания предмета на целевом объекте
    /// </summary>
    /// <param name="time">время удержания предмета на целевом объекте</param>
    public void f_SetCollideReleaseMed(float time)
    {
        mc_MedicineChestContainer.f_SetCollideRelease(time);
    }

    /// <summary>
    /// Возвращает время удержания предмета на целевом объекте
    /// </summary>
    /// <returns>время удержания предмета на целевом объекте</returns>
    public float f_GetCollideReleaseMed()
    {
        return mc_MedicineChestContainer.f_GetCollideRelise();
    }

    /// <summary>
    /// Дает текущее состояние предмета
    /// </summary>
    public bool f_GetReleasedStateMed()
    {
        return mc_MedicineChestContainer.f_GetReleasedState();
    }

    /// <summary>
    /// Устанавливает статус предмета
    /// </summary>
    /// <param name="state">рабочий статус</param>
    public void f_SetReleasedStaeMed(bool state)
    {
        mc_MedicineChestContainer.f_SetReleasedState(state);
    }

    /// <summary>
    /// Задает текущее положение предмета
    /// </summary>
    /// <param name="isDelayed">будет ли конечная позиция отложена</param>
    /// <param name="track">информация о завершении анимации</param>
    /// <param name="isUpdateStep">будет ли текущая стадия обновлена</param>
    /// <param name="percentageCompleted">прогресс прохождения манипуляции</param>
    /// <param name="isGoToClothes">будет ли предмет положен обратно в аптечку</param>
    /// <param name="tempObject">текущий предмет</param>
    public void f_ReturnItemToStartMed(bool isDelayed, Spine.TrackEntry track, bool isUpdateStep, float percentageCompleted, bool isGoToClothes, C_MedicineChestItem tempObject)
    {
        mc_MedicineChestContainer.f_ReturnToStart(isDelayed, track, isUpdateStep, percentageCompleted, isGoToClothes, tempObject);
    }

    /// <summary>
    /// Дает текущее состояние перемещения
    /// </summary>
    /// <returns>true or false</returns>
    public bool f_GetIsInTransitionMed()
    {
        return mc_MedicineChestContainer.f_GetIsInTransition();
    }
}
