/*
 * Spins this object by speed degrees per second on each axis.
 */
using UnityEngine;

public class partsys05 : MonoBehaviour {

	public Vector3 speed;

	void Update () {
		transform.Rotate (speed * Time.deltaTime);
	}
}
