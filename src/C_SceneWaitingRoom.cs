using UnityEngine;

///<Summary>
/// Script that controls the waiting room scene
///</Summary>

public class C_SceneWaitingRoom : C_Scene {

    //Data
    //scripts
    [SerializeField]
    private C_CharactersWaitingRoom mc_CharactersWaitingRoom;

    //level elements
    [SerializeField]
    private C_ScrollBg mc_ScrollBgClouds;
    [SerializeField]
    private C_Sun mc_objSun;

    //Override

    /// <summary>
    /// Resets this instance.
    /// </summary>
    public override void f_ResetScene ()
	{
        base.f_ResetScene ();

        mc_CharactersWaitingRoom.f_ResetCharacters();
        mc_ScrollBgClouds.f_ResetLevel ();
        mc_objSun.f_ResetLevel ();
    }

    /// <summary>
    /// Starts this instance.
    /// </summary>
    public override void f_StartScene ()
    {
        base.f_StartScene ();

        //Set the position of the camera when starting
        C_GameScenes.f_GetCameraTransform().position = C_GameScenes.f_GetCameraWaitingRoom();

        mc_CharactersWaitingRoom.f_StartCharacters ();
        mc_ScrollBgClouds.f_StartLevel ();
        mc_objSun.f_StartLevel ();
    }
}
