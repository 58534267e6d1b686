/*
 * Declares a locker slot that adds nothing to C_DragObject.
 */
using UnityEngine;

public class C_LockerItem : C_DragObject {

}
