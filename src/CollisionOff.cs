/*
 * Enables this object's collider only while the player's y is at most 0.9.
 */
using UnityEngine;

public class CollisionOff : MonoBehaviour
{
	public GameObject player;

	void Update ()
	{
		if(player.transform.position.y > 0.9F)
		{
			GetComponent<Collider>().enabled = false;
		} else
		{
			GetComponent<Collider>().enabled = true;
		}
	
	}
}
