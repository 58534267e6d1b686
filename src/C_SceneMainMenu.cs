/*
 * Main menu scene: it resets and starts the scrolling clouds and the sun on top of the base scene
 * load.
 */
using UnityEngine;

public class C_SceneMainMenu : C_Scene
{
    [SerializeField]
    C_ScrollBg mc_objScrollBgClouds;

    [SerializeField]
    C_Sun mc_objSun;

    public override void f_LoadScene()
    {
        base.f_LoadScene();
    }

    public override void f_StartScene()
    {
        base.f_StartScene();
        mc_objScrollBgClouds.f_StartLevel();
        mc_objSun.f_StartLevel();
        
    }

    public override void f_ResetScene()
    {
        base.f_ResetScene();
        mc_objScrollBgClouds.f_ResetLevel();
        mc_objSun.f_ResetLevel();
    }
}
