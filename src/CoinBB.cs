/*
 * Animates a collected coin flying away. Each frame it drifts toward a point up and to the side,
 * with a larger x shift when a is below b on the "specblock" GameCreator, and it shrinks toward a
 * scale of 0.001.
 */
using UnityEngine;

public class CoinBB : MonoBehaviour
{
	protected Collider coll;


	void Update ()
	{
		if(GameObject.Find("specblock").GetComponent<GameCreator>().a > GameObject.Find("specblock").GetComponent<GameCreator>().b || GameObject.Find("specblock").GetComponent<GameCreator>().a == GameObject.Find("specblock").GetComponent<GameCreator>().b)
		{
			transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x + 6.11F, transform.position.y + 7.4312F, transform.position.z), 1.5F*Time.deltaTime);
		} else if(GameObject.Find("specblock").GetComponent<GameCreator>().a < GameObject.Find("specblock").GetComponent<GameCreator>().b)
		{
			transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x + 8.11F, transform.position.y + 7.4312F, transform.position.z), 1.5F*Time.deltaTime);
		}

		transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (0.001F, 0.001F, 0.001F), 15F*Time.deltaTime);
		// Lerp only approaches 0.001 and never reaches it, so the object is destroyed once its x
		// scale drops below 0.0011.
		if(transform.localScale.x < 0.0011)
		{
			Destroy(gameObject);
		}
	
	}
}
