/*
 * Static hub for scene flow and mission data. f_Init finds the four scene components and
 * initializes them; the rest is static, so any class can read the current scene, the global click
 * lock and the stored waiting-room camera position. A scene change runs f_ChangeScene, which locks
 * input and swaps the music. The stopSounds coroutine then silences audio, waits 0.55 s and starts
 * C_Fader. At full opacity the fader calls OnNext, which leaves the old scene, sets the UI panel
 * and loads the new one.
 */
using System.Collections;
using UnityEngine;

public class C_GameScenes : MonoBehaviour
{
    private static C_GameScenes mc_this;
    private static GameObject m_objThis;
    private static C_SceneMainMenu mc_SceneMainMenu;
    private static C_SceneWaitingRoom mc_SceneWaitingRoom;
    private static C_SceneOffice mc_SceneOffice;
    private static C_SceneBye mc_SceneBye;
    private static bool m_isClicked;
    private static C_Enums.SceneType me_currentMainScene;
    private static Transform m_CameraMainTransf;

    /// <summary>
    /// Seven rows. Column 0 holds the row index, column 1 the mission type, and column 2 the
    /// mission state; a state of 0 makes f_GetMissionState return true. The table stays null until
    /// f_GenerateMissionsOrder first runs, so the mission getters throw before that.
    /// </summary>
    private static int[,] mm_scenesList = null;

    private static int m_missionsCompleted = 0;
    private static bool m_isChangingScene = false;
    private static int m_currentAnimal;
    private static Vector3 m_CameraWaitingRoomPosition;

    public void f_Init()
    {
        mc_this = this;
        m_objThis = mc_this.gameObject;

        m_CameraMainTransf = Camera.main.transform;

        f_SetIsClicked(false);

        f_SetSceneMainMenu();
        f_SetSceneWaitingRoom();
        f_SetSceneOffice();
        f_SetSceneBye();

        mc_SceneMainMenu.f_Init();
        mc_SceneWaitingRoom.f_Init();
        mc_SceneOffice.f_Init();
        mc_SceneBye.f_Init();

        m_CameraWaitingRoomPosition = new Vector3(0, 0, -10);
    }

    public static void f_SetSceneMainMenu()
    {
        mc_SceneMainMenu = FindObjectOfType<C_SceneMainMenu>();
    }

    public static void f_SetSceneWaitingRoom()
    {
        mc_SceneWaitingRoom = FindObjectOfType<C_SceneWaitingRoom>();
    }

    public static void f_SetSceneOffice()
    {
        mc_SceneOffice = FindObjectOfType<C_SceneOffice>();
    }

    public static void f_SetSceneBye()
    {
        mc_SceneBye = FindObjectOfType<C_SceneBye>();
    }

    public static C_Scene f_GetScene(C_Enums.SceneType scenetype)
    {
        switch (scenetype)
        {
            case C_Enums.SceneType.MainMenu:
                return mc_SceneMainMenu;
            case C_Enums.SceneType.WaitingRoom:
                return mc_SceneWaitingRoom;
            case C_Enums.SceneType.Office:
                return mc_SceneOffice;
            case C_Enums.SceneType.Bye:
                return mc_SceneBye;
            default:
                return null;
        }
    }

    public static void f_SetIsClicked(bool isClicked)
    {
        m_isClicked = isClicked;
    }

    public static bool f_GetIsClicked()
    {
        return m_isClicked;
    }

    public static void f_SetCurrentMainScene(C_Enums.SceneType currentSceneType)
    {
        me_currentMainScene = currentSceneType;
    }

    public static C_Enums.SceneType f_GetCurrentMainScene()
    {
        return me_currentMainScene;
    }

    public static Transform f_GetCameraTransform()
    {
        return m_CameraMainTransf;
    }

    public static bool f_CheckIfAllCompleted()
    {
        // Returns true only when all seven rows have a nonzero state; the table must already
        // exist.
        for (int x = 0; x < 7; x += 1)
        {
            if (f_GetMissionState(x)) return false;
        }
        return true;
    }

    public static void f_ChangeScene(C_Enums.SceneType to)
    {
        f_SetIsClicked(true);

        C_Audio.f_StopCurrentMusicBG();
        C_Audio.f_PlayMusicBG(f_SceneTypeToSoundInt(to));

        f_StopSounds(to);
    }

    public static void f_StopSounds(C_Enums.SceneType to)
    {
        // The coroutine is started by name on the stored instance, because a static method has no
        // object to host it; renaming stopSounds breaks this call.
        mc_this.StartCoroutine("stopSounds", to);
    }

    private IEnumerator stopSounds(C_Enums.SceneType to)
    {
        m_isChangingScene = true;

        C_Audio.f_StopLPAll();
        C_Audio.f_StopFXAll();
        C_Audio.f_StopVCAll();
        C_Audio.f_StopVoicesWaitingRoom();

        yield return new WaitForSeconds(0.55f);
        // OnNext is reached through SendMessage by name, so its name and parameter type must
        // match; 'to' arrives as the fader's parameter.
        C_Fader.f_Start(m_objThis, "OnNext", to);
    }

    public static int f_SceneTypeToSoundInt(C_Enums.SceneType to)
    {
        switch (to)
        {
            case C_Enums.SceneType.MainMenu:
                return 0;
            case C_Enums.SceneType.WaitingRoom:
                return 1;
            case C_Enums.SceneType.Office:
                return 2;
            case C_Enums.SceneType.Bye:
                return 3;
            default:
                return 0;
        }
    }

    private void OnNext(C_Enums.SceneType to)
    {
        if (to == C_Enums.SceneType.Office || to == C_Enums.SceneType.WaitingRoom)
        {
            YManager.InterstitialShow();
        }
        // Nothing in this class has changed the current main scene yet, so it still names the
        // outgoing scene, which gets f_GoNextScene before the target loads.
        f_GetScene(f_GetCurrentMainScene()).f_GoNextScene();
        C_UIPanel.f_SetPanelForScene(to);
        f_GetScene(to).f_LoadScene();
        m_isChangingScene = false;
    }

    public static void f_GenerateMissionsOrder()
    {
        // On the first call in a session, every row gets the stored type, so a stored 0 gives all
        // rows type 0; the stored value is then flipped for the next session.
        if (mm_scenesList == null)
        {
            mm_scenesList = new int[7, 3];

            for (int i = 0; i < 7; i += 1)
            {
                mm_scenesList[i, 0] = i;
                mm_scenesList[i, 1] = C_db.f_Get();
                mm_scenesList[i, 2] = 0;
            }

            if (C_db.f_Get() == 0)
            {
                C_db.f_Set(1);
            }
            else if (C_db.f_Get() == 1)
            {
                C_db.f_Set(0);
            }
        }
        else
        {
            // Later calls flip each row's type as well as the stored value: rows of type 0 become
            // 1, and any nonzero type becomes 0. A stored value other than 0 or 1 is left
            // unchanged.
            for (int i = 0; i < 7; i += 1)
            {
                mm_scenesList[i, 0] = i;
                if (mm_scenesList[i, 1] == 0)
                {
                    mm_scenesList[i, 1] = 1;
                }
                else
                {
                    mm_scenesList[i, 1] = 0;
                }

                mm_scenesList[i, 2] = 0;
            }

            if (C_db.f_Get() == 0)
            {
                C_db.f_Set(1);
            }
            else if (C_db.f_Get() == 1)
            {
                C_db.f_Set(0);
            }
        }
    }

    public static int f_GetMissionType(int animal)
    {
        return mm_scenesList[animal, 1];
    }

    public static bool f_GetMissionState(int animal)
    {
        switch (mm_scenesList[animal, 2])
        {
            case 0:
                return true;
            case 1:
                return false;
            default:
                return false;
        }
    }

    public static void f_SetMissionState(int animal, int state)
    {
        mm_scenesList[animal, 2] = state;
    }

    public static C_Enums.SceneType f_IntToSceneType(int scene)
    {
        return C_Enums.SceneType.MainMenu;
    }

    public static int f_GetCompletedMissionsNumber()
    {
        return m_missionsCompleted;
    }

    public static void f_IncreasetCompletedMissionsNumber()
    {
        // The count is capped at 5: the sixth and later calls leave it at 5.
        if (m_missionsCompleted < 5)
        {
            m_missionsCompleted += 1;
        }
    }

    public static void f_ResetCompletedMissionsNumber()
    {
        m_missionsCompleted = 0;
    }

    public static void f_SetCurrentAnimal(C_Enums.Animal animal)
    {
        m_currentAnimal = (int)animal;
    }

    public static int f_GetCurrentAnimal()
    {
        return m_currentAnimal;
    }

    public static void f_SetCameraWaitingRoom(Vector3 position)
    {
        m_CameraWaitingRoomPosition = position;
    }

    public static Vector3 f_GetCameraWaitingRoom()
    {
        return m_CameraWaitingRoomPosition;
    }
}
