using UnityEngine;
using Spine.Unity;

/// <summary>
/// Base of every patient (waiting room, office, farewell): its type, object, transform, Spine
/// skeleton and collider, and the item hooks that the medicine chest calls on the office patient.
/// </summary>
public class C_Animal : MonoBehaviour
{
    [SerializeField]
    private C_Enums.Animal me_animalType;
    [SerializeField]
    private GameObject mh_objAnimal;
    [SerializeField]
    private Transform mh_objAnimalTransf;
    [SerializeField]
    private SkeletonAnimation mh_objAnimalSkeletonAnimation;
    [SerializeField]
    private Collider2D mh_objAnimalCollider;

    public C_Enums.Animal f_GetAnimalType()
    {
        return me_animalType;
    }

    public GameObject f_GetAnimal()
    {
        return mh_objAnimal;
    }

    public Transform f_GetTransform()
    {
        return mh_objAnimalTransf;
    }

    public SkeletonAnimation f_GetAnimalSkeletonAnimation()
    {
        return mh_objAnimalSkeletonAnimation;
    }

    public Collider2D f_GetCollider()
    {
        return mh_objAnimalCollider;
    }

    public virtual void f_StartAnimal()
    {

    }

    /// <summary>
    /// Hides the animal; its OnDisable then drops the Spine handlers that f_StartAnimal adds again.
    /// </summary>
    public virtual void f_ResetAnimal()
    {
        mh_objAnimal.SetActive(false);
    }

    public virtual void f_PickItem()
    {

    }

    public virtual void f_CarryingItem(Collider2D coll, Vector3 mousePosition)
    {

    }

    public virtual void f_ReleaseItem(bool isWithCollider)
    {

    }
}
