/*
 * Destroys any object entering this trigger unless it is tagged Player, Nop or Plane.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag != "Player" && other.gameObject.tag != "Nop" && other.gameObject.tag != "Plane")
		{
			Destroy(other.gameObject);
		}
	}
}
