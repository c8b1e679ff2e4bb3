/*
 * Shows proverkaclicks whenever the player is airborne or below y 0.9, and hides it when the
 * player is grounded at or above that height. The check runs on every physics step.
 */
using UnityEngine;

public class Detectckicksfix : MonoBehaviour
{
	public GameObject player;
	public GameObject proverkaclicks;

	private Collider coll;

	/// <summary>
	/// The ray reaches 0.10 past the collider's half height, which allows for small gaps between
	/// the player and the ground.
	/// </summary>
	bool Grounded()
	{
		coll = player.GetComponent<Collider>();
		return Physics.Raycast(player.transform.position, Vector3.down, coll.bounds.extents.y + 0.10f);
	}

	void FixedUpdate()
	{
		if(Grounded())
		{
			proverkaclicks.SetActive(false);
		}
		else if(!Grounded()){
			proverkaclicks.SetActive(true);
		}
		if(player.transform.position.y < 0.9)
		{
			proverkaclicks.SetActive(true);
		}
	}
}
