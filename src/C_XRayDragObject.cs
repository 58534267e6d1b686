/*
 * Makes an X-ray piece drift. floatMove glides it toward a random point within 0.025 of its local
 * origin at 0.025 units per second, then restarts itself by name with a new point, so
 * f_StopFloatMove can end the chain.
 */
using UnityEngine;
using System.Collections;

public class C_XRayDragObject : C_DragObject
{
	public void f_StartFloatMove()
    {
		StartCoroutine ("floatMove");
    }

	public void f_StopFloatMove()
    {
		StopCoroutine ("floatMove");
	}

	private IEnumerator floatMove()
    {
		Vector2 endPoint = Random.insideUnitCircle * .025f;

		float distance = Vector2.Distance (gameObject.transform.localPosition, endPoint);

		while (distance > .00001f)
        {
			distance = Vector2.Distance(gameObject.transform.localPosition, endPoint);
			gameObject.transform.localPosition = Vector2.MoveTowards(gameObject.transform.localPosition, endPoint, Time.smoothDeltaTime * .025f);
			yield return null;
        }

		f_StartFloatMove ();
	}
}
