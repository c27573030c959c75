/*
 * Turns this object every frame to face the position of mirarA.
 */
using UnityEngine;

public class lookAt : MonoBehaviour
{
	public Transform mirarA;
	
	void Update ()
	{
		transform.LookAt(mirarA.position);
	}
}
