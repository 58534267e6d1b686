/*
 * Drives mouse drag and drop each frame and holds the dragged object and a carrying flag. A press
 * while not carrying calls f_CheckObject, which does nothing in this class, so a subclass must set
 * the temp object and the carrying state there. Holding the button while carrying calls
 * f_CarryObject. Releasing while carrying clears the flag and calls f_CheckIfMatches.
 * f_ReturnToStart puts the object back at its parent's origin, re-enables its collider and drops
 * the reference.
 */
using Spine;
using UnityEngine;

public class C_ObjectsDragContainer : MonoBehaviour, IDragObjectsContainer
{
    private C_DragObject mc_tempDragObject;
    private bool m_isCarrying;

    public virtual void f_StartContainer()
    {
        f_ClearTempObject();
        f_SetCarryingState(false);
    }

    public virtual void f_StartContainer(int type)
    {
        f_ClearTempObject();
        f_SetCarryingState(false);
    }

    public virtual void f_StartContainer(C_Enums.Animal animal, int story)
    {
        f_ClearTempObject();
        f_SetCarryingState(false);
    }

    public virtual void f_ResetContainer()
    {
        
    }

    public virtual void f_CheckObject(Vector3 mousePosition)
    {
        
    }

    /// <summary>
    /// This needs a temp object whenever carrying is true. The collider stays off until
    /// f_ReturnToStart turns it back on.
    /// </summary>
    public virtual void f_CarryObject(Vector3 mousePosition)
    {
        f_GetTempObject().f_GetColldier().enabled = false;
        f_GetTempObject().f_Follow(mousePosition);
    }

    public virtual void f_ReleaseObject(Vector3 mousePosition)
    {
        // The flag is cleared before the match check, so f_CheckIfMatches runs with carrying
        // already false.
        f_SetCarryingState(false);
        f_CheckIfMatches(mousePosition);
    }

    public virtual void f_CheckIfMatches(Vector3 mousePosition)
    {
        
    }

    public virtual void f_ReturnToStart()
    {
        C_Audio.f_PlayFX("PutDown");
        f_GetTempObject().f_GetTansform().localPosition = Vector3.zero;
        f_GetTempObject().f_GetColldier().enabled = true;
        f_ClearTempObject();
    }
    
    /// <summary>
    /// The extra arguments are unused in this class, so it behaves like the parameterless overload.
    /// </summary>
    public virtual void f_ReturnToStart(bool isDelayed, TrackEntry track
        , bool isUpdateStep, float percentageCompleted, bool isGoToClothes,
        C_MedicineChestItem tempObject)
    {
        C_Audio.f_PlayFX("PutDown");
        f_GetTempObject().f_GetTansform().localPosition = Vector3.zero;
        f_GetTempObject().f_GetColldier().enabled = true;
        f_ClearTempObject();
    }

    public C_DragObject f_GetTempObject()
    {
        return mc_tempDragObject;
    }

    public void f_SetTempObject(C_DragObject tempObject)
    {
        mc_tempDragObject = tempObject;
    }

    public void f_ClearTempObject()
    {
        mc_tempDragObject = null;
    }

    public bool f_GetCarryingState()
    {
        return m_isCarrying;
    }

    public void f_SetCarryingState(bool state)
    {
        m_isCarrying = state;
    }

    private void Update() //ВСЯ МЕХАНИКА DRAG N DROP от нажатия до перетаскивания и отпускания
    {
        if (Input.GetMouseButtonDown(0)) //делаем проверку на click и передаем позицию мыши
        {
            // A press while already carrying is ignored, so only one object is picked at a time.
            if (!f_GetCarryingState())
            {
                f_CheckObject(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            }
        }
        else if (Input.GetMouseButton(0))
        {
            if (f_GetCarryingState()) //если в руке что-то есть то тащим за мышью из точки которую определили в f_CheckObject
            {
                f_CarryObject(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            }
        }
        else if (Input.GetMouseButtonUp(0) && f_GetCarryingState()) 
        {
            f_ReleaseObject(Camera.main.ScreenToWorldPoint(Input.mousePosition)); //если отпустили то проверяем корректность и возвращаем на место 
        }
    }
}
