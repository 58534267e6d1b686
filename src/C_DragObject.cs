/*
 * Wraps one draggable item: accessors for its activation, transform and collider, plus two int
 * tags (parent type and object type) that other code sets and reads back. f_Follow moves the item
 * to the given x and y at a fixed z of -8.1, discarding the input's z.
 */
using UnityEngine;

public class C_DragObject : MonoBehaviour
{
    [SerializeField] private GameObject mh_objThis;
    [SerializeField] private Transform mh_objThisTransf;
    [SerializeField] private Collider2D mh_collider;
    private int m_parentType;
    private int m_objType;

    public Collider2D f_GetColldier()
    {
        return mh_collider;
    }

    public virtual void f_SetState(bool state)
    {
        mh_objThis.SetActive(state);
    }

    /// <summary>
    /// The withAdd flag has no effect here; like the other overloads, this one only toggles
    /// mh_objThis.
    /// </summary>
    public virtual void f_SetState(bool state, bool withAdd)
    {
        mh_objThis.SetActive(state);
    }

    public virtual void f_SetActive(bool state)
    {
        mh_objThis.SetActive(state);
    }
    
    public Transform f_GetTansform()
    {
        return mh_objThisTransf;
    }

    public void f_Follow(Vector3 position)
    {
        f_GetTansform().position = new Vector3(position.x, position.y, -8.1f);
    }
    
    public void f_SetParentType(int type)
    {
        m_parentType = type;
    }

    public virtual int f_GetParentType()
    {
        return m_parentType;
    }
    
    public void f_SetObjectType(int type)
    {
        m_objType = type;
    }

    public virtual int f_GetObjectType()
    {
        return m_objType;
    }

}
