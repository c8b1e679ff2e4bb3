/*
 * Makes a hold-and-release jump: pressing on this object squashes the player, and letting go
 * pushes it forward and up by a force based on how long the press lasted.
 */
using UnityEngine;
 
[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(Rigidbody))]
public class cubejumpSuper : MonoBehaviour
{
	public GameObject player;
	public float scratch_speed = 1;
	public float changeSpeed = 1;
	public float force = 20;
	public bool animate; 
	public float timestart;
	public float time;
	public float diff;
	/// <summary>
	/// Upward multiplier for most jumps. The weakest jump uses 8 instead.
	/// </summary>
	public float up;
	protected Collider coll;
    public AudioClip Swing;

	void FixedUpdate () 
	{
		// While held, the player shrinks at 0.3 × scratch_speed per second down to y scale 0.4,
		// and PressCube lowers it by the same amount.
		if(animate == true && player.transform.localScale.y>0.4f)
		{	 
			PressCube(-scratch_speed*0.30f);
		}
		if(animate == false)
		{
			// After release it regrows at five times the speed and then snaps to exactly 0.5.
			if(player.transform.localScale.y<0.5f)
			 {
			     PressCube(scratch_speed*5);
			 }
			 else if(player.transform.localScale.y != 0.5f)
			 {
				player.transform.localScale = new Vector3 (0.5f,0.5f,0.5f);
			 }
		}
	}

	bool Grounded()
     {
		coll = player.GetComponent<Collider>();
         return Physics.Raycast(player.transform.position, Vector3.down, coll.bounds.extents.y + 0.1f);
     }
 
	void OnMouseDown()
	{
        // A press only counts when the player is grounded, so no charge can start in the air.
        if ((player.GetComponent<Rigidbody>()) && Grounded())
		{
		timestart = Time.time;
		animate=true;
		}
	}
 
	void OnMouseUp()
	{
		if(animate && (player.GetComponent<Rigidbody>()) && Grounded())
		{
			if (PlayerPrefs.GetString("Music") != "no")
			{
				GetComponent<AudioSource>().clip= Swing;
				GetComponent<AudioSource>().Play();
			}
		animate = false;
		time = Time.time;
		diff = Time.time - timestart;
		// Example: 1.0 s gives 205 and 1.7 s gives 307.5. Under about 0.29 s the result is below
		// 60 and is replaced by 15, so it takes the branch with upward factor 8, about 120.
		if(diff < 2.0f){
			if(diff<1.5f){force=205*diff;} else {force=307.5f;}
			if(force<60){force=15;}
		if (force < 15.1f)
		{
		player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.right * force,ForceMode.Force);
		player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force*8,ForceMode.Force);
		} 
		 else
		 {
		player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.right * force,ForceMode.Force);
		player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force*up,ForceMode.Force);
		}
		}
		else
		{
		// A hold of 2 s or more gets the same force as 1.5 s.
		force = 307.5f;
		player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.right * force,ForceMode.Force);
		player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force*up,ForceMode.Force);
		}

		
 		}
 	}
 
	void PressCube(float force)
	{
			 // Position and scale change by the same amount, so the squash keeps the player's
			 // bottom level.
			 player.transform.localPosition += new Vector3(0, force*Time.deltaTime, 0);
			 player.transform.localScale += new Vector3(0, force*Time.deltaTime, 0);
	}
}
