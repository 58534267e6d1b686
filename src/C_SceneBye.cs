/*
 * Goodbye scene: it resets and starts the characters, clouds and sun, then plays a sound. After
 * m_timer seconds it returns to the main menu unless something has already set the clicked flag.
 */
using UnityEngine;
using System.Collections;

public class C_SceneBye : C_Scene
{
    [SerializeField]
    C_CharactersBye mc_CharactersBye;

    [SerializeField]
    float m_timer;

    [SerializeField]
    C_ScrollBg mc_ScrollBgClouds;

    [SerializeField]
    C_Sun mc_objSun;

    public override void f_ResetScene()
    {
        // Stops any timer left from an earlier visit so it cannot change the scene after a reload.
        StopAllCoroutines();
        base.f_ResetScene();
        mc_CharactersBye.f_ResetCharacters();
        mc_ScrollBgClouds.f_ResetLevel();
        mc_objSun.f_ResetLevel();
    }

    public override void f_StartScene()
    {
        base.f_StartScene();
        mc_CharactersBye.f_StartCharacters();
        mc_ScrollBgClouds.f_StartLevel();
        mc_objSun.f_StartLevel();
        f_StartTimer();
    }

    public void f_StartTimer()
    {
        StartCoroutine("startTimer", m_timer);
    }

    IEnumerator startTimer(float timer)
    {
        C_Audio.f_PlayFX("HappyAll");
        yield return new WaitForSeconds(timer);
        // Setting the flag before changing scene keeps a click and the timer from both triggering
        // a scene change.
        if(!C_GameScenes.f_GetIsClicked())
        {
            C_GameScenes.f_SetIsClicked(true);
            C_GameScenes.f_ChangeScene(C_Enums.SceneType.MainMenu);
        }
    }
}
