/*
 * Starts the game and turns mouse or touch input into game actions. Start runs the init chain
 * once. Update raycasts presses onto buttons, props and animals, and in the waiting room tells a
 * tap from a horizontal drag. LateUpdate then pans the camera from the drag points that Update
 * stored. Drag state lives in static fields, and C_GameScenes' global clicked flag gates every
 * press.
 */
using UnityEngine;

public class C_Core : MonoBehaviour
{
    [SerializeField]
    private C_Audio mc_Audio;

    [SerializeField]
    private C_Fader mc_Fader;

    [SerializeField]
    private C_GameScenes mc_GameScenes;

    [SerializeField]
    private C_UIPanel mc_UIPanel;

    public static RaycastHit2D raycastHit;
    private static bool m_isScrollingScreen;
    private static bool m_isMooved;
    private static float m_posStart;
    private static Vector2 m_PointA;
    private static Vector2 m_PointB;

    float deltaTime;

    private void Start()
    {
        if (YManager.Create())
            YFirebase.Init();
        f_InitAll();
    }

    private void f_InitAll()
    {
        // Order matters: saved data is ready before missions read it, the fader and the scene
        // objects are registered before any scene change or lookup, and the panel is picked from
        // the scene manager's current scene after the main menu loads.
        Input.multiTouchEnabled = false;
        C_db.f_Init();
        mc_Fader.f_Init();
        mc_Audio.f_Init();
        mc_GameScenes.f_Init();
        mc_UIPanel.f_Init();
        C_GameScenes.f_GetScene(C_Enums.SceneType.MainMenu).f_LoadScene();
        C_Audio.f_PlayMusicBG(0);
        C_UIPanel.f_SetPanelForScene(C_GameScenes.f_GetCurrentMainScene());
    }

    /// <summary>
    /// Buttons call this once their own press handling is done; it maps each button kind to its
    /// action.
    /// </summary>
    public static void f_ClickButton(C_Enums.Button button)
    {
        switch (button)
        {
            // Starts a fresh run: the mission table is rebuilt and the stored waiting-room camera
            // position goes back to the origin before the fade to the waiting room begins.
            case C_Enums.Button.Play:
                C_GameScenes.f_SetIsClicked(true);
                C_GameScenes.f_GenerateMissionsOrder();
                C_GameScenes.f_SetCameraWaitingRoom(new Vector3(0, 0, -10));
                C_GameScenes.f_ChangeScene(C_Enums.SceneType.WaitingRoom);
                break;
            case C_Enums.Button.Back:
                // Back has no effect in any scene other than these three, such as the main menu.
                switch (C_GameScenes.f_GetCurrentMainScene())
                {
                    case C_Enums.SceneType.Office:
                        C_GameScenes.f_ChangeScene(C_Enums.SceneType.WaitingRoom);
                        break;
                    case C_Enums.SceneType.WaitingRoom:
                    case C_Enums.SceneType.Bye:
                        C_GameScenes.f_ChangeScene(C_Enums.SceneType.MainMenu);
                        break;
                }
                break;
            case C_Enums.Button.Continue:
                // Precondition: Continue is used only in the Office, because the 'as' cast yields
                // null for any other scene and the call on it would throw.
                switch ((C_GameScenes.f_GetScene(C_GameScenes.f_GetCurrentMainScene()) as C_SceneOffice).f_GetMissionStage())
                {
                    case C_Enums.OfficeStage.ShowStory:
                        C_GameScenes.f_SetIsClicked(false);
                        C_GameScenes.f_GetScene(C_GameScenes.f_GetCurrentMainScene()).f_SwitchToStep(C_Enums.OfficeStage.HideStory);
                        break;
                    case C_Enums.OfficeStage.WearCloth:
                    case C_Enums.OfficeStage.Ending:
                        C_GameScenes.f_GetScene(C_GameScenes.f_GetCurrentMainScene()).f_SwitchToStep(C_Enums.OfficeStage.GoNext);
                        break;
                }
                break;
            // These actions do not change the scene, so the input lock set on press is lifted
            // here.
            case C_Enums.Button.Rate:
                C_GameScenes.f_SetIsClicked(false);
                YManager.RateApp();
                break;
            case C_Enums.Button.Dradetec:
                C_GameScenes.f_SetIsClicked(false);
                YManager.OpenSite();
                break;
            case C_Enums.Button.Exit:
                C_GameScenes.f_SetIsClicked(false);
                YManager.AppTryExit();
                break;
        }
    }

    private void LateUpdate()
    {
        // The camera pans only in the waiting room, only while no click is in progress, and only
        // after the press has passed the drag threshold checked in Update.
        if (Input.GetMouseButton(0) && !C_GameScenes.f_GetIsClicked() && C_GameScenes.f_GetCurrentMainScene() == C_Enums.SceneType.WaitingRoom && m_isMooved)
        {
            f_MoveCamera();
        }
    }

    private void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        if (Input.GetMouseButtonDown(0) && !C_GameScenes.f_GetIsClicked())
        {
            f_CheckClickDown(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
        if (Input.GetMouseButton(0))
        {
            if (!C_GameScenes.f_GetIsClicked() && C_GameScenes.f_GetCurrentMainScene() == C_Enums.SceneType.WaitingRoom)
            {
                m_PointB = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // A horizontal drift of more than 0.025 world units turns the press into a drag;
                // vertical movement never does.
                if (!m_isMooved && Mathf.Abs(m_PointA.x - m_PointB.x) > 0.025f)
                {
                    m_isMooved = true;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) && C_GameScenes.f_GetCurrentMainScene() == C_Enums.SceneType.WaitingRoom)
        {
            // A release counts as a tap only if the press never became a drag, so scrolling across
            // an animal does not select it.
            if (!m_isMooved)
            {
                f_CheckClickUp(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            }
            else
            {
                m_isMooved = false;
                m_isScrollingScreen = false;
                m_PointA = m_PointB = Vector3.zero;
            }
        }
    }

    private void f_CheckClickDown(Vector3 mousePosition)
    {
        raycastHit = Physics2D.Raycast(mousePosition, Vector3.forward);

        // Only the first matching tag acts on each press. The tagged object must carry the
        // matching component, or the GetComponent result has nothing to call on and the call
        // fails.
        if (raycastHit.collider && raycastHit.collider.CompareTag("Button"))
        {
            C_GameScenes.f_SetIsClicked(true);
            raycastHit.collider.GetComponent<C_Button>().f_Click();
        }
        else if (raycastHit.collider && raycastHit.collider.CompareTag("Environment"))
        {
            raycastHit.collider.GetComponent<C_ClickReaction>().f_ReactOnClick();
        }
        else if (C_GameScenes.f_GetCurrentMainScene() == C_Enums.SceneType.Office && raycastHit.collider && raycastHit.collider.CompareTag("Animal"))
        {
            // In the Office, animals react on press; in the waiting room they are handled on
            // release instead.
            raycastHit.collider.GetComponent<C_AnimalVetOffice>().f_AnimalReaction();
        }
        if (C_GameScenes.f_GetCurrentMainScene() == C_Enums.SceneType.WaitingRoom)
        {
            m_isScrollingScreen = true;
            m_PointA = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Any press in the waiting room, a prop's too, records where the drag started and where
            // the camera was, so the camera follows the total finger offset.
            m_posStart = C_GameScenes.f_GetCameraTransform().position.x;
        }
    }

    private void f_CheckClickUp(Vector3 mousePosition)
    {
        raycastHit = Physics2D.Raycast(mousePosition, Vector3.forward);

        if (raycastHit.collider && raycastHit.collider.CompareTag("Animal") && !C_GameScenes.f_GetIsClicked())
        {
            switch (C_GameScenes.f_GetCurrentMainScene())
            {
                case C_Enums.SceneType.WaitingRoom:
                    C_Audio.f_PlayFX("SelectCharacter");
                    C_GameScenes.f_SetIsClicked(true);
                    // Stores where the player had scrolled before leaving for the Office.
                    C_GameScenes.f_SetCameraWaitingRoom(C_GameScenes.f_GetCameraTransform().position);
                    C_GameScenes.f_SetCurrentAnimal(raycastHit.collider.GetComponent<C_AnimalVetWaitingRoom>().f_GetAnimalType());
                    C_GameScenes.f_ChangeScene(C_Enums.SceneType.Office);
                    break;
            }
        }
    }

    private void f_MoveCamera()
    {
        // The target x is the start position plus the finger's total leftward travel, so
        // m_posStart 1, PointA.x 2 and PointB.x 1.2 give 1.8. Dragging left moves the camera right
        // up to 3.45, and dragging right moves it left down to 0. Past a limit the limit itself is
        // used: start 3 with travel 0.8 gives 3.8, so 3.45 is the target.
        if (m_PointA.x > m_PointB.x)
        {
            if (m_posStart + (m_PointA.x - m_PointB.x) < 3.45f)
            {
                // Lerping by Time.smoothDeltaTime * 4 each frame eases the camera toward the
                // target instead of jumping there.
                Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(m_posStart + (m_PointA.x - m_PointB.x), 0, -10), Time.smoothDeltaTime * 4);
            }
            else
            {
                Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(3.45f, 0, -10), Time.smoothDeltaTime * 4);
            }
        }
        else if (m_PointA.x != m_PointB.x)
        {
            if (m_posStart + (m_PointA.x - m_PointB.x) > 0)
            {
                Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(m_posStart + (m_PointA.x - m_PointB.x), 0, -10), Time.smoothDeltaTime * 4);
            }
            else
            {
                Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(0, 0, -10), Time.smoothDeltaTime * 4);
            }
        }
    }
}
