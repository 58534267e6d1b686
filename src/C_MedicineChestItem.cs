/*
 * Drives one item in the medicine chest scene: which sprite it shows, how it is rotated and
 * animated, and whether a Spine-animated companion object (mixture or shampoo) is shown in its
 * place. f_SetItem picks the first sprite from an item index, and f_UpdateItem later swaps in
 * further frames as a story advances. f_SetAdditionalObject hides the item's own sprite and hooks
 * the Spine callbacks, which play sounds through the container's shared audio source. Two
 * coroutines handle the idle pulse and the scale-in when the item comes back, with m_isPulsing
 * keeping a second pulse from starting; the return tells the container to pick a pulsing item
 * again.
 */
using UnityEngine;
using System.Collections;
using Spine;

public class C_MedicineChestItem : C_DragObject
{
    /// <summary>
    /// Indexed directly by item number 1 to 19 in f_SetItem, so it needs at least 20 entries; index
    /// 0 is never read by this class.
    /// </summary>
    [SerializeField]
    Sprite[] mm_ChestItems;
    /// <summary>
    /// Food and prop frame arrays: index 0 is the first look set by f_SetItem, and higher indices
    /// are later frames chosen in f_UpdateItem (up to index 3 for apple, carrot, pear and pill, up
    /// to 2 for syringe).
    /// </summary>
    [SerializeField]
    Sprite[] mm_Candy;
    [SerializeField]
    Sprite[] mm_Apple;
    [SerializeField]
    Sprite[] mm_Snail;
    [SerializeField]
    Sprite[] mm_Pear;
    [SerializeField]
    Sprite[] mm_Carrot;
    [SerializeField]
    Sprite[] mm_Fly;
    [SerializeField]
    Sprite[] mm_IceCream;
    [SerializeField]
    Sprite[] mm_Napkins;
    [SerializeField]
    Sprite[] mm_Syringe;
    [SerializeField]
    Sprite[] mm_Pill;

    /// <summary>
    /// Renderer whose sprite, colour alpha and rotation this class changes; its transform is
    /// rotated, not the item's own.
    /// </summary>
    [SerializeField]
    SpriteRenderer mh_objThisSprRend;

    /// <summary>
    /// Slot 0 holds the mixture object and slot 1 the shampoo object, following f_ItemToInt; both
    /// need a SkeletonAnimation component.
    /// </summary>
    [SerializeField]
    GameObject[] mmh_objAdditionalObjects;

    [SerializeField]
    C_MedicineChestContainer mc_MedicineChestContainer;

    /// <summary>
    /// Set while the pulse coroutine runs so f_PulsingAnimation does not start a second copy.
    /// </summary>
    bool m_isPulsing = false;

    public void StateOnStartShampoo(TrackEntry trackEntry)
    {
        // Spine start callback: only animation "2" makes a sound, and assigning the clip to the
        // shared source cuts off anything it was playing.
        if (trackEntry.animation.name == "0")
        {
            
        }
        else if (trackEntry.animation.name == "1")
        {

        }
        else if (trackEntry.animation.name == "2")
        {
            mc_MedicineChestContainer.f_GetAudioSource().clip = C_Audio.f_GetFXAudioClip("Shampoo");
            mc_MedicineChestContainer.f_GetAudioSource().Play();
        }
        else if (trackEntry.animation.name == "3")
        {

        }
    }

    public void StateOnCompleteShampoo(TrackEntry trackEntry)
    {
        // Spine raises Complete at the end of every loop, so if "2" is looping the shampoo sound
        // repeats each cycle.
        if (trackEntry.animation.name == "0")
        {

        }
        else if (trackEntry.animation.name == "1")
        {

        }
        else if (trackEntry.animation.name == "2")
        {
            mc_MedicineChestContainer.f_GetAudioSource().clip = C_Audio.f_GetFXAudioClip("Shampoo");
            mc_MedicineChestContainer.f_GetAudioSource().Play();
        }
        else if (trackEntry.animation.name == "3")
        {

        }
    }

    public void StateOnStartMixture(TrackEntry trackEntry)
    {
        // Animations "1" and "3" both play the opening sound and "2" plays the drop sound, each
        // when the animation starts.
        if(trackEntry.animation.name == "0")
        {

        }
        else if (trackEntry.animation.name == "1")
        {
            mc_MedicineChestContainer.f_GetAudioSource().clip = C_Audio.f_GetFXAudioClip("MixtureOpen");
            mc_MedicineChestContainer.f_GetAudioSource().Play();
        }
        else if (trackEntry.animation.name == "2")
        {
            mc_MedicineChestContainer.f_GetAudioSource().clip = C_Audio.f_GetFXAudioClip("MixtureDrop");
            mc_MedicineChestContainer.f_GetAudioSource().Play();
        }
        else if (trackEntry.animation.name == "3")
        {
            mc_MedicineChestContainer.f_GetAudioSource().clip = C_Audio.f_GetFXAudioClip("MixtureOpen");
            mc_MedicineChestContainer.f_GetAudioSource().Play();
        }
    }

    public void StateOnCompleteMixture(TrackEntry trackEntry)
    {
        // The drop sound plays again each time "2" completes, on top of the one played when it
        // starts.
        if(trackEntry.animation.name == "0")
        {

        }
        else if (trackEntry.animation.name == "1")
        {

        }
        else if (trackEntry.animation.name == "2")
        {
            mc_MedicineChestContainer.f_GetAudioSource().clip = C_Audio.f_GetFXAudioClip("MixtureDrop");
            mc_MedicineChestContainer.f_GetAudioSource().Play();
        }
        else if (trackEntry.animation.name == "3")
        {

        }
    }

    /// <summary>
    /// The base type gets the raw number before any sprite is picked. Values outside 0 to 26 change
    /// no sprite. For example, 7 shows mm_ChestItems[7] and 22 shows mm_Pear[0].
    /// </summary>
    public void f_SetItem(int item)
    {
        f_SetObjectType(item);
        switch (item)
        {
            // Item 0 is the napkins, shown by their first frame because item equals 0 here.
            case 0:
                f_GetSpriteRenderer().sprite = mm_Napkins[item];
                break;
            // Items 1 to 19 use their own number as the index into mm_ChestItems.
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
                f_GetSpriteRenderer().sprite = mm_ChestItems[item];
                break;
            // Items 20 to 26 each show frame 0 of their own array; f_UpdateItem moves them to
            // later frames.
            case 20:
                f_GetSpriteRenderer().sprite = mm_Apple[0];
                break;
            case 21:
                f_GetSpriteRenderer().sprite = mm_Candy[0];
                break;
            case 22:
                f_GetSpriteRenderer().sprite = mm_Pear[0];
                break;
            case 23:
                f_GetSpriteRenderer().sprite = mm_Carrot[0];
                break;
            case 24:
                f_GetSpriteRenderer().sprite = mm_Fly[0];
                break;
            case 25:
                f_GetSpriteRenderer().sprite = mm_Snail[0];
                break;
            case 26:
                f_GetSpriteRenderer().sprite = mm_IceCream[0];
                break;
        }
    }

    /// <summary>
    /// Napkins switch to frame 1, while items other than Napkins and Pillow leave the sprite as it
    /// is.
    /// </summary>
    public void f_ReplaceItem(C_Enums.Item item)
    {
        switch (item)
        {
            case C_Enums.Item.Napkins:
                mh_objThisSprRend.sprite = mm_Napkins[1];
                break;
            case C_Enums.Item.Pillow:
                mh_objThisSprRend.sprite = mm_Pill[1];
                mh_objThisSprRend.sprite = mm_Pill[2];
                break;
        }
    }

    /// <summary>
    /// Same as the one-argument form, but for Pillow the step picks the frame: step 0 gives
    /// mm_Pill[1], step 1 gives mm_Pill[2], and any other step changes nothing.
    /// </summary>
    public void f_ReplaceItem(C_Enums.Item item, int step)
    {
        switch (item)
        {
            case C_Enums.Item.Napkins:
                mh_objThisSprRend.sprite = mm_Napkins[1];
                break;
            case C_Enums.Item.Pillow:
                switch (step)
                {
                    case 0:
                        mh_objThisSprRend.sprite = mm_Pill[1];
                        break;
                    case 1:
                        mh_objThisSprRend.sprite = mm_Pill[2];
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Sets an absolute z angle rather than adding one, so calling it again does not build up
    /// rotation. Items not listed keep their current rotation.
    /// </summary>
    public void f_RotateItem(C_Enums.Item item)
    {
        switch (item)
        {
            case C_Enums.Item.Comb:
                mh_objThisSprRend.transform.localRotation = Quaternion.Euler(0f, 0f, -45f);
                break;
            case C_Enums.Item.NasalDrops:
                mh_objThisSprRend.transform.localRotation = Quaternion.Euler(0f, 0f, 18.75f);
                break;
            case C_Enums.Item.Needle:
                mh_objThisSprRend.transform.localRotation = Quaternion.Euler(0f, 0f, -55f);
                break;
            case C_Enums.Item.Salve:
                mh_objThisSprRend.transform.localRotation = Quaternion.Euler(0f, 0f, -100f);
                break;
            case C_Enums.Item.Suncream:
                mh_objThisSprRend.transform.localRotation = Quaternion.Euler(0f, 0f, -145f);
                break;
            case C_Enums.Item.Syringe:
                mh_objThisSprRend.transform.localRotation = Quaternion.Euler(0f, 0f, -65f);
                break;
            case C_Enums.Item.Thermometer:
                mh_objThisSprRend.transform.localRotation = Quaternion.Euler(0f, 0f, -30f);
                break;
            case C_Enums.Item.Tweezers:
                mh_objThisSprRend.transform.localRotation = Quaternion.Euler(0f, 0f, -90f);
                break;
        }
    }

    public SpriteRenderer f_GetSpriteRenderer()
    {
        return mh_objThisSprRend;
    }

    /// <summary>
    /// Looks up the sprite frame for an animal, story type, item and story step. Any combination
    /// not listed leaves the sprite unchanged. For example, animal 1, story type 0, item 20 and
    /// step 5 shows mm_Apple[2].
    /// </summary>
    public void f_UpdateItem(int animal, int storyType, int item, int step)
    {
        switch (animal)
        {
            // For animal 0 only story type 1 changes anything: the pill at step 1 and the apple
            // across steps 2 to 4.
            case 0:
                switch (storyType)
                {
                    case 0:
                        break;
                    case 1:
                        switch (item)
                        {
                            case 4:
                                if (step == 1)
                                {
                                    f_GetSpriteRenderer().sprite = mm_Pill[3];
                                }
                                break;
                            case 20:
                                switch (step)
                                {
                                    case 2:
                                        f_GetSpriteRenderer().sprite = mm_Apple[1];
                                        break;
                                    case 3:
                                        f_GetSpriteRenderer().sprite = mm_Apple[2];
                                        break;
                                    case 4:
                                        f_GetSpriteRenderer().sprite = mm_Apple[3];
                                        break;
                                }
                                break;
                        }
                        break;
                }
                break;
            // For animal 1 the apple reaches its frames at steps 4 to 6 and the syringe (item 11)
            // at steps 1 and 2, both in story type 0 only.
            case 1:
                switch (storyType)
                {
                    case 0:
                        switch (item)
                        {
                            case 20:
                                switch (step)
                                {
                                    case 4:
                                        f_GetSpriteRenderer().sprite = mm_Apple[1];
                                        break;
                                    case 5:
                                        f_GetSpriteRenderer().sprite = mm_Apple[2];
                                        break;
                                    case 6:
                                        f_GetSpriteRenderer().sprite = mm_Apple[3];
                                        break;
                                }
                                break;
                            case 11:
                                switch (step)
                                {
                                    case 1:
                                        f_GetSpriteRenderer().sprite = mm_Syringe[1];
                                        break;
                                    case 2:
                                        f_GetSpriteRenderer().sprite = mm_Syringe[2];
                                        break;
                                }
                                break;
                        }
                        break;
                    case 1:
                        break;
                }
                break;
            // For animal 5 the carrot frames come one step earlier in story type 1 (steps 2 to 4)
            // than in story type 0 (steps 3 to 5).
            case 5:
                switch (storyType)
                {
                    case 0:
                        switch (item)
                        {
                            case 23:
                                switch (step)
                                {
                                    case 3:
                                        f_GetSpriteRenderer().sprite = mm_Carrot[1];
                                        break;
                                    case 4:
                                        f_GetSpriteRenderer().sprite = mm_Carrot[2];
                                        break;
                                    case 5:
                                        f_GetSpriteRenderer().sprite = mm_Carrot[3];
                                        break;
                                }
                                break;
                        }
                        break;
                    case 1:
                        switch (item)
                        {
                            case 4:
                                if (step == 1)
                                {
                                    f_GetSpriteRenderer().sprite = mm_Pill[3];
                                }
                                break;
                            case 23:
                                switch (step)
                                {
                                    case 2:
                                        f_GetSpriteRenderer().sprite = mm_Carrot[1];
                                        break;
                                    case 3:
                                        f_GetSpriteRenderer().sprite = mm_Carrot[2];
                                        break;
                                    case 4:
                                        f_GetSpriteRenderer().sprite = mm_Carrot[3];
                                        break;
                                }
                                break;
                        }
                        break;
                }
                break;
            // For animal 2 the pear runs across steps 3 to 5 in story type 0 and steps 7 to 9 in
            // story type 1.
            case 2:
                switch (storyType)
                {
                    case 0:
                        switch (item)
                        {
                            case 22:
                                switch (step)
                                {
                                    case 3:
                                        f_GetSpriteRenderer().sprite = mm_Pear[1];
                                        break;
                                    case 4:
                                        f_GetSpriteRenderer().sprite = mm_Pear[2];
                                        break;
                                    case 5:
                                        f_GetSpriteRenderer().sprite = mm_Pear[3];
                                        break;
                                }
                                break;
                        }
                        break;
                    case 1:
                        switch (item)
                        {
                            case 22:
                                switch (step)
                                {
                                    case 7:
                                        f_GetSpriteRenderer().sprite = mm_Pear[1];
                                        break;
                                    case 8:
                                        f_GetSpriteRenderer().sprite = mm_Pear[2];
                                        break;
                                    case 9:
                                        f_GetSpriteRenderer().sprite = mm_Pear[3];
                                        break;
                                }
                                break;
                        }
                        break;
                }
                break;
            // For animal 4, item 7 uses pill frames 2 and 3 in story type 0, and the syringe uses
            // frames 1 and 2 in story type 1.
            case 4:
                switch (storyType)
                {
                    case 0:
                        switch (item)
                        {
                            case 7:
                                switch (step)
                                {
                                    case 2:
                                        f_GetSpriteRenderer().sprite = mm_Pill[2];
                                        break;
                                    case 3:
                                        f_GetSpriteRenderer().sprite = mm_Pill[3];
                                        break;
                                }
                                break;
                        }
                        break;
                    case 1:
                        switch (item)
                        {
                            case 11:
                                switch (step)
                                {
                                    case 1:
                                        f_GetSpriteRenderer().sprite = mm_Syringe[1];
                                        break;
                                    case 2:
                                        f_GetSpriteRenderer().sprite = mm_Syringe[2];
                                        break;
                                }
                                break;
                        }
                        break;
                }
                break;
            case 6:
                switch (storyType)
                {
                    case 0:
                        switch (item)
                        {
                            case 7:
                                switch (step)
                                {
                                    case 2:
                                        f_GetSpriteRenderer().sprite = mm_Pill[2];
                                        break;
                                    case 3:
                                        f_GetSpriteRenderer().sprite = mm_Pill[3];
                                        break;
                                }
                                break;
                        }
                        break;
                    case 1:
                        break;
                }
                break;
            // For animal 3 only item 4 changes, to pill frame 3, and only at step 2 of story type
            // 0.
            case 3:
                switch (storyType)
                {
                    case 0:
                        switch (item)
                        {
                            case 4:
                                if (step == 2)
                                {
                                    f_GetSpriteRenderer().sprite = mm_Pill[3];
                                }
                                break;
                        }
                        break;
                    case 1:
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Hides every companion first, so at most one is ever active. When state is true, the item's
    /// own sprite becomes fully transparent so only the companion shows.
    /// </summary>
    public void f_SetAdditionalObject(C_Enums.Item item, bool state)
    {
        f_HideAdditionalObjects();
        if (state)
        {
            mmh_objAdditionalObjects[f_ItemToInt(item)].SetActive(true);
            if(item == C_Enums.Item.Shampoo)
            {
                // Removing the handlers before adding them keeps repeated calls from subscribing
                // twice and playing each sound twice.
                mmh_objAdditionalObjects[f_ItemToInt(item)].GetComponent<Spine.Unity.SkeletonAnimation>().state.Start -= StateOnStartShampoo;
                mmh_objAdditionalObjects[f_ItemToInt(item)].GetComponent<Spine.Unity.SkeletonAnimation>().state.Complete -= StateOnCompleteShampoo;
                mmh_objAdditionalObjects[f_ItemToInt(item)].GetComponent<Spine.Unity.SkeletonAnimation>().state.Start += StateOnStartShampoo;
                mmh_objAdditionalObjects[f_ItemToInt(item)].GetComponent<Spine.Unity.SkeletonAnimation>().state.Complete += StateOnCompleteShampoo;
            }
            else if(item == C_Enums.Item.Mixture)
            {
                mmh_objAdditionalObjects[f_ItemToInt(item)].GetComponent<Spine.Unity.SkeletonAnimation>().state.Start -= StateOnStartMixture;
                mmh_objAdditionalObjects[f_ItemToInt(item)].GetComponent<Spine.Unity.SkeletonAnimation>().state.Complete -= StateOnCompleteMixture;
                mmh_objAdditionalObjects[f_ItemToInt(item)].GetComponent<Spine.Unity.SkeletonAnimation>().state.Start += StateOnStartMixture;
                mmh_objAdditionalObjects[f_ItemToInt(item)].GetComponent<Spine.Unity.SkeletonAnimation>().state.Complete += StateOnCompleteMixture;
            }

            switch (item)
            {
                case C_Enums.Item.Mixture:
                case C_Enums.Item.Shampoo:
                    // Both companions start on animation "0" looping on track 0. The Start
                    // callback fires for it, but "0" plays no sound.
                    mmh_objAdditionalObjects[f_ItemToInt(item)].GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "0", true);
                    break;
            }  
            mh_objThisSprRend.color = new Color(1f, 1f, 1f, 0f);
        }
        else
        {
            // Only the alpha changes here; the companion objects were already hidden above.
            mh_objThisSprRend.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    public GameObject f_GetAdditionalObject(C_Enums.Item item)
    {
        return mmh_objAdditionalObjects[f_ItemToInt(item)];
    }

    /// <summary>
    /// Each pass also makes the item sprite opaque again. With an empty array the loop body never
    /// runs and the colour stays as it was.
    /// </summary>
    public void f_HideAdditionalObjects()
    {
        foreach(GameObject objAdditionalObject in mmh_objAdditionalObjects)
        {
            objAdditionalObject.SetActive(false);
            mh_objThisSprRend.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Any item other than Shampoo, including Mixture, maps to slot 0.
    /// </summary>
    int f_ItemToInt(C_Enums.Item item)
    {
        switch (item)
        {
            case C_Enums.Item.Mixture:
                return 0;
            case C_Enums.Item.Shampoo:
                return 1;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Unity cannot start a coroutine on an inactive or disabled behaviour, so the
    /// isActiveAndEnabled check skips the call in that case. The coroutine is started by name so
    /// StopCoroutine with the same string can stop it.
    /// </summary>
    public void f_PulsingAnimation()
    {
        if (!f_GetPulsingState() && isActiveAndEnabled)
        {
            StartCoroutine("pulsingAnimation");
        }
    }

    /// <summary>
    /// Scales the item between 1 and 0.7 by easing step with SmoothStep and then shaping it with
    /// C_Math.SemiCircle. Step goes back to 0 once it passes 1, so the loop normally keeps going
    /// until f_InteruptPulsing stops it.
    /// </summary>
    IEnumerator pulsingAnimation()
    {
        float step = 0f;
        Vector2 scaleFrom = new Vector2(1f, 1f);
        Vector2 scaleTo = new Vector2(0.7f, 0.7f);
        f_SetPulsingState(true);
        while (step < 1f)
        {
            step += Time.deltaTime;
            step = step > 1f ? 0f : step;
            f_GetTansform().localScale = Vector2.Lerp(scaleFrom, scaleTo, C_Math.SemiCircle(0f, 1f, Mathf.SmoothStep(0f, 1f, step)));
            yield return null;
        }
    }

    /// <summary>
    /// Clears the flag and stops the named coroutine, but leaves the scale at whatever value the
    /// last frame set.
    /// </summary>
    public void f_InteruptPulsing()
    {
        f_SetPulsingState(false);
        StopCoroutine("pulsingAnimation");
    }

    public bool f_GetPulsingState()
    {
        return m_isPulsing;
    }

    public void f_SetPulsingState(bool state)
    {
        m_isPulsing = state;
    }

    /// <summary>
    /// The object is activated first because a coroutine cannot be started on an inactive object.
    /// </summary>
    public void f_ReturnItem()
    {
        gameObject.SetActive(true);
        StartCoroutine("returnItem");
    }

    /// <summary>
    /// The collider stays off while the item grows, so it cannot be dragged mid-animation. Step
    /// grows by three times the frame time, so the growth takes about a third of a second; at 60
    /// fps step rises by about 0.05 per frame and is clamped at 1, which makes the last frame
    /// exactly Berp(0, 1, 1).
    /// </summary>
    IEnumerator returnItem()
    {
        f_GetColldier().enabled = false;
        float step = 0f;
        C_Audio.f_PlayFX("PutDown");
        while (step < 1f)
        {
            step += Time.deltaTime * 3f;
            step = step > 1f ? 1f : step;
            f_GetTansform().localScale = new Vector3(C_Math.Berp(0f, 1f, step), C_Math.Berp(0f, 1f, step), 1f);
            yield return null;
        }
        f_GetColldier().enabled = true;
        // Runs only after the collider is back on, so the container picks the next pulsing item
        // once this one can be dragged again.
        mc_MedicineChestContainer.f_SetPulsingItem();
    }
}
