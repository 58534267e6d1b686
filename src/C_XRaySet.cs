/*
 * One animal's X-ray puzzle: a group of draggable pieces scattered over a grid of points, plus
 * background colliders. f_StartSet shows the group, starts each piece drifting, enables the
 * backgrounds and scatters the pieces. f_ResetSet hides the group, stops the drifting and puts the
 * pieces and their children back at zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_XRaySet : MonoBehaviour
{
    [SerializeField]
    private GameObject mh_objThis;
    [SerializeField]
    private Transform[] mmh_objPointVert;
    [SerializeField]
    private Transform[] mmh_objPointHor;
    [SerializeField]
    private Transform[] mmh_objItems;
    [SerializeField]
    private Transform[] mmh_objItemChilds;

    [SerializeField]
    private Collider2D[] mh_objItemsBg;

    public void f_StartSet()
    {
        mh_objThis.SetActive(true);

        foreach (Transform item in mmh_objItems)
        {
            item.GetComponentInChildren<C_XRayDragObject>().f_StartFloatMove();
        }

        foreach (Collider2D col in mh_objItemsBg)
        {
            col.enabled = true;
        }


        f_SetItemsOnPoints();
    }

    public void f_ResetSet ()
    {
        mh_objThis.SetActive(false);

        foreach (Transform item in mmh_objItems)
        {
            item.position = Vector2.zero;
            // The presence check lets items without a drag component be reset too.
            if (item.GetComponentInChildren<C_XRayDragObject>())
            {
                item.GetComponentInChildren<C_XRayDragObject>().f_StopFloatMove();
            }
        }

        foreach (Transform child in mmh_objItemChilds)
        {
            child.localPosition = Vector3.zero;
            child.gameObject.SetActive(true);
        }
    }

    public void f_SetItemsOnPoints ()
    {
        // Row and column indices already used, so no two items share a vertical or horizontal
        // point.
        List<int> usedVertIndices = new List<int>();
        List<int> usedHorIndices = new List<int>();

        int vertIndex = 0;
        int horIndex = 0;

        for (int i = 0; i < mmh_objItems.Length; i++)
        {
            // Retries until the index is unused. For a free index to exist, each points array must
            // be at least as long as mmh_objItems.
            do
            {
                vertIndex = C_Math.f_GetRandomExcluding(usedVertIndices, 0, mmh_objPointVert.Length);
            }
            while (usedVertIndices.Contains(vertIndex));
            usedVertIndices.Add(vertIndex);

            do
            {
                horIndex = C_Math.f_GetRandomExcluding(usedHorIndices, 0, mmh_objPointHor.Length);
            }
            while (usedHorIndices.Contains(horIndex));
            usedHorIndices.Add(horIndex);

            // An item named "0" skips the grid and gets a random local position within ±0.2 by
            // ±0.15, though it still uses up a row and a column index.
            if (mmh_objItems[i].name != "0")
            {
                // x comes from the chosen horizontal point and y from the chosen vertical point,
                // so the two arrays act as columns and rows.
                mmh_objItems[i].position = new Vector2 (mmh_objPointHor[horIndex].position.x, mmh_objPointVert[vertIndex].position.y);
            }
            else
            {
                mmh_objItems[i].localPosition = new Vector2(Random.Range(-.2f, .2f), Random.Range(-.15f, .15f));
            }

            // Random tilt from 0 to just under 360 degrees.
            mmh_objItems[i].localRotation = Quaternion.Euler(0f, 0f, Random.Range(0f, 359.9f));
            mmh_objItems[i].gameObject.SetActive(true);
            mmh_objItems[i].gameObject.GetComponentInChildren<Collider2D>().enabled = true;
        }
    }
}
