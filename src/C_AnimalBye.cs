/*
 * Declares a C_Animal subclass that adds or overrides no members.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;

public class C_AnimalBye : C_Animal
{

}
