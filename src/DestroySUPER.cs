/*
 * Destroys any object that enters this trigger unless it is tagged "Player".
 */
using UnityEngine;

public class DestroySUPER : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag != "Player")
		{
			if(other.gameObject.transform.parent)
			{
				Destroy(other.gameObject);
			}
			else
			{
				Destroy(other.gameObject);	
			}
		}
	}
}
