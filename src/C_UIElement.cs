/*
 * Base for UI pieces that slide between a hidden point and their on-screen local origin. f_Move
 * starts a slide and the move coroutine runs it frame by frame. Colliders are disabled when a hide
 * starts and enabled only when a show ends, while the transition flag is raised for the whole
 * slide. f_ResetElement stops any slide and snaps the element back to hidden. Subclasses hook the
 * start and end of each slide and may override the task and medicine-chest methods, whose base
 * versions do nothing or return defaults.
 */
using UnityEngine;
using System.Collections;

public abstract class C_UIElement : MonoBehaviour
{
	[SerializeField]
	private GameObject mh_objThis;
	[SerializeField]
	private Transform mh_objThisTransf;
	[SerializeField]
	private Transform me_hidePointTransf;
	[SerializeField]
	private Collider2D[] mmh_objThisColliders;

	[SerializeField]
	private float m_moveTime;
	[SerializeField]
	private C_Enums.UIElement me_UIElement;

	private bool m_isInTransition = false;
	private bool m_isOnScene = false;

	public virtual void f_StartElement()
	{
	}

	public virtual void f_ResetElement()
    {
		// Stopping coroutines first keeps a running slide from moving the element again after it
		// has been placed at the hide point.
		StopAllCoroutines ();
		mh_objThisTransf.position = me_hidePointTransf.position;
		foreach (Collider2D col in f_GetColliders())
		{
			col.enabled = false;
		}
		f_SetTransitionState (false);
		f_SetOnSceneState (false);
    }

	public virtual void f_SetVisible()
    {
		mh_objThisTransf.localPosition = Vector3.zero;
		f_SetOnSceneState (true);
    }

	public Collider2D[] f_GetColliders()
	{
		return mmh_objThisColliders;
	}
	public C_Enums.UIElement f_GetElemntType()
	{
		return me_UIElement;
	}

	/// <summary>
	/// For a show, endPosition is ignored because move slides to local zero. The on-scene flag
	/// drops at once for a hide but is raised for a show only when it finishes, in
	/// f_EndTransitionAnimation.
	/// </summary>
	public virtual void f_Move(Vector3 endPosition, bool show)
	{
		object[] parms = new object[2]{endPosition, show};

        f_StartTransitionAnimation (show);
		if (!show)
        {
            f_SetOnSceneState (show);
		}
			// Both arguments are packed into one object array because a coroutine started by name
			// takes a single parameter.
			StartCoroutine ("move", parms);
	}

	public virtual IEnumerator move (object[] parms)
	{
		Vector3 endPosition = (Vector3) parms[0];
		bool show = (bool) parms[1];
		Vector3 startPosition = Vector3.zero;
		if (!show)
		{
			foreach (Collider2D col in f_GetColliders())
			{
				col.enabled = show;
			}
		}
        // A show works in local space from the current local position, while a hide works in world
        // space toward the given point, such as the hide point passed by the panel.
        if (show)
		{
			startPosition = mh_objThisTransf.localPosition;
			endPosition = Vector3.zero;
		}
		else
        {
			startPosition = mh_objThisTransf.position;
		}
		float step = 0f;
		// step grows from 0 to 1 over m_moveTime seconds. With m_moveTime 0.5, speed is 2 and a 60
		// fps frame adds about 0.033. Clamping at 1 makes the last frame land exactly on the end
		// position.
		float speed = 1f / m_moveTime;
		while (step < 1f)
		{
			step += Time.deltaTime * speed;
			step = step > 1f ? 1f : step;
            if (!show)
            {
				mh_objThisTransf.position = Vector3.Lerp(startPosition, endPosition, C_Math.Coserp(0f, 1f, step));
			}
            else
            {
				mh_objThisTransf.localPosition = Vector3.Lerp(startPosition, endPosition, C_Math.Sinerp(0f, 1f, step));
			}
			yield return null;
		}
		if (show)
		{
			foreach (Collider2D col in f_GetColliders())
			{
				col.enabled = show;
			}
		}

        // The transition flag is cleared before the end hook runs, so overrides see the element as
        // no longer in transition.
        f_SetTransitionState(false);
		f_EndTransitionAnimation (show);
	}

	public virtual void f_StartTransitionAnimation (bool show)
	{
		f_SetTransitionState (true);
	}

	public virtual void f_EndTransitionAnimation (bool show)
	{
        f_SetOnSceneState (show);
	}

	public Transform f_GetHidePoint()
	{
		return me_hidePointTransf;
	}

    public bool f_GetTransitionState()
    {
		return m_isInTransition;
    }

	public void f_SetTransitionState (bool state)
	{
		m_isInTransition = state;
	}

	public bool f_GetOnSceneState()
	{
		return m_isOnScene;
	}

	public void f_SetOnSceneState (bool state)
	{
		m_isOnScene = state;
	}

    public Transform f_GetTransform()
    {
		return mh_objThisTransf;
    }

	public GameObject f_GetThisObj()
	{
		return mh_objThis;
	}

    public float f_GetMoveTime()
    {
		return m_moveTime;
    }

	public virtual void f_SetTasks ()
    {
        
    }

	public virtual void f_UpdateCompletedTasks ()
    {

    }

	public virtual void f_UpdateCompletedTasks (float percentage, bool asAnimation)
    {

    }

	public virtual int f_GetCompletedTasksNum()
    {
		return 0;
    }

    public virtual C_MedicineChestContainer f_GetMedicineChestContainer ()
    {
		return new C_MedicineChestContainer ();
    }
}
