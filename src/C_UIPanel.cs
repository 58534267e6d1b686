/*
 * Holds the scene's UI elements and buttons and exposes them through static methods backed by one
 * stored instance. f_Init must run before any static call, since each one reads m_this. Setting a
 * panel for a scene first resets every element and button, then turns on only the buttons that
 * scene uses.
 */
using UnityEngine;

public class C_UIPanel : MonoBehaviour
{
    [SerializeField]
    private C_UIElement[] mmc_UIElements;
    [SerializeField]
    private C_Button[] mmc_Buttons;

    /// <summary>
    /// Set by f_Init; the last panel to call it is the one all static lookups use.
    /// </summary>
    private static C_UIPanel m_this;

    public void f_Init()
    {
        m_this = this;
    }

    public void f_StartUIPanel()
    {

    }

    public void f_ResetUIPanel()
    {
        foreach (C_UIElement elem in mmc_UIElements)
        {
            elem.f_ResetElement();
        }
        foreach (C_Button button in mmc_Buttons)
        {
            button.f_ResetButton();
        }
    }

    public static void f_SetPanelForScene(C_Enums.SceneType sceneType)
    {
        m_this.f_ResetUIPanel();

        // Scene types without a case keep every button in its reset state.
        switch (sceneType)
        {
            case C_Enums.SceneType.MainMenu:
                f_GetButton(C_Enums.Button.Play).f_SetState(true, true);
                f_GetButton(C_Enums.Button.Exit).f_SetState(true);
                f_GetButton(C_Enums.Button.Dradetec).f_SetState(true);
                f_GetButton(C_Enums.Button.Rate).f_SetState(true);
                break;

            case C_Enums.SceneType.WaitingRoom:
            case C_Enums.SceneType.Office:
            case C_Enums.SceneType.Bye:
                f_GetButton(C_Enums.Button.Back).f_SetState(true);
                break;
        }
    }

    public static void f_SetPanelForSubScene(C_Enums.SubSceneType subSceneType)
    {

    }

    public static void f_SetElementsState(C_Enums.UIElement element, bool state)
    {
        if (state == false)
        {
            // Hiding slides the element to its own hide point in world space. Showing passes zero,
            // and the element's move targets its local origin anyway.
            f_GetElement(element).f_Move(f_GetElement(element).f_GetHidePoint().position, false);
        }
        else if (state == true)
        {
            f_GetElement(element).f_Move(Vector3.zero, true);
        }
    }

    /// <summary>
    /// Returns the first element whose type matches, or null when none does.
    /// </summary>
    public static C_UIElement f_GetElement(C_Enums.UIElement element)
    {
        foreach (C_UIElement elem in m_this.mmc_UIElements)
        {
            if (elem.f_GetElemntType() == element)
            {
                return elem;
            }
        }
        return null;
    }

    public static C_Button f_GetButton(C_Enums.Button buttonType)
    {
        foreach (C_Button button in m_this.mmc_Buttons)
        {
            if (button.f_GetButtonType() == buttonType)
            {
                return button;
            }
        }
        return null;
    }

    public static Transform f_GetTransform()
    {
        return m_this.transform;
    }
}
