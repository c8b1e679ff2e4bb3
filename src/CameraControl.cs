/*
 * Smoothly moves the camera after the player while keeping the starting offset. Each frame it
 * reads spawnz, spawnx, a and b from the GameCreator on "specblock" to choose the zoom shifts and
 * smoothing speed. It follows only while the player is grounded at a height between 0.9 and 1.1.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class CameraControl : MonoBehaviour
{
	public GameObject Player;
	private Vector3 offset;
	public float xn;

	public float znZOOM;
	private float offsetmin;
	public float zn;
	public float xnZOOM;

	protected Collider coll;
	/// <summary>
	/// Casts a ray down from the player's centre to 0.10 past its collider's half height, so it is
	/// true only when ground is directly below the player.
	/// </summary>
	bool Grounded()
	{
		coll = Player.GetComponent<Collider>();
		return Physics.Raycast(Player.transform.position, Vector3.down, coll.bounds.extents.y + 0.10f);
	}

	void Start ()
	{

		offset = transform.position - Player.transform.position;
	
	}

	void Update()
	{

		if(GameObject.Find ("specblock").GetComponent<GameCreator>().spawnz >= 2.4)
		{
			zn = 1.8F;
			offsetmin = 4F;
		} else 
		{
			offsetmin = 2F;
			zn = 1F;
		}

		if(GameObject.Find ("specblock").GetComponent<GameCreator>().spawnx >= 2.5)
		{
			offsetmin = 4F;
			xnZOOM = -0.3F;
		} else
		{
			offsetmin = 2F;
			xnZOOM = 0F;
		}
		if(Grounded())
		{
			if(Player.transform.position.y > 0.9F)
			{
				if(Player.transform.position.y < 1.1F)
				{
					if(GameObject.Find("specblock").GetComponent<GameCreator>().a > GameObject.Find("specblock").GetComponent<GameCreator>().b || GameObject.Find("specblock").GetComponent<GameCreator>().a == GameObject.Find("specblock").GetComponent<GameCreator>().b)
					{
						// Each frame covers offsetmin*deltaTime of the remaining distance, e.g. 2
						// × 0.016 ≈ 3% at 60 fps. When a is at least b, xn and xnZOOM shift the
						// target; when a is below b, znZOOM and zn shift it instead.
						transform.position = Vector3.Lerp (transform.position, new Vector3 (Player.transform.position.x + xn, Player.transform.position.y, Player.transform.position.z + xnZOOM) + offset, offsetmin*Time.deltaTime);
					} else if(GameObject.Find("specblock").GetComponent<GameCreator>().a < GameObject.Find("specblock").GetComponent<GameCreator>().b)
					{
						transform.position = Vector3.Lerp (transform.position, new Vector3 (Player.transform.position.x + znZOOM, Player.transform.position.y, Player.transform.position.z + zn) + offset, offsetmin*Time.deltaTime);
					}
				}
			}
		}

	}
}
