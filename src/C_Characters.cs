/*
 * Keeps a serialized array of animals, forwards start and reset to each one in array order, and
 * gives subclasses index access, with valid indexes running from 0 to f_GetAnimalsNumber() - 1.
 */
using UnityEngine;

public abstract class C_Characters : MonoBehaviour
{
    [SerializeField] private C_Animal[] mmc_Animals;

    public virtual void f_StartCharacters()
    {
        foreach (var animal in mmc_Animals)
            animal.f_StartAnimal();
    }

    public virtual void f_ResetCharacters()
    {
        foreach (var animal in mmc_Animals)
            animal.f_ResetAnimal();
    }

    public C_Animal f_GetAnimal(int animalNum)
    {
        return mmc_Animals[animalNum];
    }

    public int f_GetAnimalsNumber()
    {
        return mmc_Animals.Length;
    }
}
