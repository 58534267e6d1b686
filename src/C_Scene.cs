/*
 * Base for every game scene: each one toggles its own root object and can be loaded, reset,
 * started and ended. f_LoadScene resets the camera and UI, activates the root, calls f_ResetScene
 * and then f_StartScene, and finally clears the shared clicked flag. Subclasses override the
 * reset, start and end hooks.
 */
using UnityEngine;
using System.Collections;
using System;

public abstract class C_Scene : MonoBehaviour, IScene
{
    [SerializeField]
    C_Enums.SceneType me_sceneType;

    [SerializeField]
    GameObject mh_objThis;

    /// <summary>
    /// Static, so a single value is shared by every subclass; each f_Init call overwrites it, and
    /// f_GetThis returns whichever scene called f_Init last.
    /// </summary>
    static C_Scene m_this;

    public void f_Init()
    {
        m_this = this;
        mh_objThis.SetActive(false);
    }

    public virtual void f_LoadScene()
    {
        C_GameScenes.f_GetCameraTransform().localScale = Vector3.one;
        C_GameScenes.f_GetCameraTransform().localPosition = new Vector3(0f, 0f, C_GameScenes.f_GetCameraTransform().position.z);
        C_UIPanel.f_GetTransform().localScale = Vector3.one;
        Camera.main.orthographicSize = 1f;
        mh_objThis.SetActive(true);
        // Reset runs before start so each scene begins from a clean state before its animations
        // begin.
        f_ResetScene();
        f_StartScene();
        C_GameScenes.f_SetIsClicked(false);
       
    }

    public virtual void f_StartScene()
    {
        C_GameScenes.f_SetCurrentMainScene(f_GetSceneType());
    }

    public virtual void f_ResetScene()
    {

    }

    public void f_GoNextScene()
    {
        mh_objThis.SetActive(false);
    }

    public void f_ReturnScene()
    {
        mh_objThis.SetActive(true);
    }

    public void f_EndScene()
    {
        // Started by name, so an override of endScene in a subclass is the one that runs.
        StartCoroutine("endScene");
    }

    public virtual IEnumerator endScene()
    {
        yield return null;
    }

    public C_Enums.SceneType f_GetSceneType()
    {
        return me_sceneType;
    }

    public C_Scene f_GetThis()
    {
        return m_this;
    }

    public virtual void f_SwitchToNextStep(bool update)
    {

    }

    public virtual void f_SwitchToStep(Enum step)
    {

    }
}
