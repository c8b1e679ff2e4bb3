/*
 * Spins the object 3 degrees per frame about its own up axis.
 */
using UnityEngine;

public class CoinRotate : MonoBehaviour
{
	void Update ()
	{
		transform.Rotate(Vector3.up*3);

	}
}
