/*
 * Implements a press-and-hold jump. A press while the player is grounded starts a charge,
 * FixedUpdate squashes the player's height during the charge and restores it afterwards, and the
 * release turns the hold time into a push. The release compares a and b on specblock's GameCreator
 * to pick a sideways push or a backward push. animate and startTime carry the charge between the
 * mouse handlers and FixedUpdate.
 */
using UnityEngine;

[RequireComponent (typeof (Collider))]
[RequireComponent (typeof (Rigidbody))]

public class cubejump : MonoBehaviour {

	public GameObject player;

	public bool animate;

	public bool z;

	public float startTime;

	public float time;

	public float diff;

	public float force;

	public float up;

    protected Collider coll;

	/// <summary>
	/// Casts a ray straight down from the player's centre, reaching half the collider height plus
	/// 0.1, so it hits only within 0.1 units below the player; it also refreshes coll.
	/// </summary>
	bool Grounded () 
    {
        coll = player.GetComponent<Collider>();
		return Physics.Raycast(player.transform.position, Vector3.down, coll.bounds.extents.y + 0.1f);
	}

	public int SoundID;

	void FixedUpdate () 
    {
        // While charging, the player shrinks at 0.3 × scratch_speed per second until its height
        // reaches 0.4; with scratch_speed 1, going from 0.5 to 0.4 takes about a third of a
        // second.
        if (animate)
        {
			if(player.transform.localScale.y > 0.4f)
			{
				PressCube(-scratch_speed*0.3f);
			}
		}
        if (!animate)
        {
			// After release the player regrows five times faster, then all three scale axes snap
			// to exactly 0.5 to remove any overshoot.
			if(player.transform.localScale.y < 0.5f)
			{
				PressCube(scratch_speed*5);
			}
			else if(player.transform.localScale.y != 0.5f)
			{
				player.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			}
		}
	}

	void OnMouseDown()
	{
		// A charge starts only when the player has a Rigidbody and is grounded, so a press in
		// mid-air does nothing.
		if(player.GetComponent<Rigidbody>() && Grounded ())
		{
            animate = true;

            startTime = Time.time;
        }
    }
		

	void OnMouseUp()
	{
		if(animate && player.GetComponent<Rigidbody>() && Grounded())
		{
			GameObject.Find ("Canvas").GetComponent<ButtonsAudio> ().SwingKnife ();
			
			animate = false;

            time = Time.time;

			// Because && binds tighter than ||, this reads as (grounded and a greater than b) or a
			// equal to b.
			if(Grounded () && GameObject.Find("specblock").GetComponent<GameCreator>().a>GameObject.Find("specblock").GetComponent<GameCreator>().b ||
			   GameObject.Find("specblock").GetComponent<GameCreator>().a==GameObject.Find("specblock").GetComponent<GameCreator>().b)
			{
				diff = Time.time - startTime;
				// Holds under 1.5 s give 205 per second of hold, holds from 1.5 to 2 s give 307.5,
				// and anything under 60 becomes 15. A 0.2 s tap gives 41, which becomes 15: that
				// pushes 15 sideways and 120 up through the ×8 multiplier.
				if(diff<2)
				{
					if(diff<1.5f)
					{
						force = 205 * diff;
					}
					else
					{
						force = 307.5f;
					}
					if(force<60)
					{
						force = 15;
					}
					
					// A push is applied only when the yaw is within 2 degrees of −90 or of 0; any
					// other heading gets none.
					if(Mathf.DeltaAngle(0, player.transform.eulerAngles.y)>-92)
					{
						if(Mathf.DeltaAngle(0, player.transform.eulerAngles.y)<-88)
						{
							 if (force<15.1f)
				            {
                               player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.right * -force);
                               player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force*8f);
                             }
                              else
                             {
					           player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.right * -force);
					           player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force * up);
				             } 
						 }
						
			        }
			   
			        if(Mathf.DeltaAngle(0, player.transform.eulerAngles.y)>-2)
			        {
				      if(Mathf.DeltaAngle(0, player.transform.eulerAngles.y)<2)
				      {
				        if (force<15.1f)
				        {
					      player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.right * force);
					      player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force*8f);
				        }
	                    else 
				        {
					      player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.right * force);
					      player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force * up);
				        }
					  }
				   }
				}
		
			    else
			    {
				  // Holds of 2 s or longer use a fixed 307.5 with the up multiplier.
				  force = 307.5f;
				
				  if(Mathf.DeltaAngle(0, player.transform.eulerAngles.y)>-92)
				  {
				     if(Mathf.DeltaAngle(0, player.transform.eulerAngles.y)<-88)
				     {
										
					    player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.right * force);
					    player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force * up);
				     }
					
				  }
				
				  if(Mathf.DeltaAngle(0, player.transform.eulerAngles.y)>-2)
				  {
				     if(Mathf.DeltaAngle(0, player.transform.eulerAngles.y)<2)
				     {
					    player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.right * force);
					    player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force * up);
				     }
				   }
			    }
		   }
		
		     else if(Grounded () && GameObject.Find("specblock").GetComponent<GameCreator>().b>GameObject.Find("specblock").GetComponent<GameCreator>().a)
		     {
                 diff = Time.time - startTime;
                 if(diff<2)
                 {
				 // The same ramp, but capped at 250 and pushing backwards along forward; a 1 s
				 // hold gives 205 backwards and 205 × up upwards.
				 if(diff<1.5f)
				 {
				    force = 205 * diff;
				 }
				 else
				 {
					force = 250f;
				 }
				 if(force<60)
				 {
					force = 15;
				 }
                 if (force<15.1f)
				 {
					player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.forward * -force);
					player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force*8f);
				 }
                  else
                 {
				   player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.forward * -force);
				   player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force * up);
				 }
			   }

		     else
                {
                    // Long holds in this branch push 307.5 backwards but only 61.5 upwards.
                    force = 307.5f;
                    player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.forward * -force);
                    player.GetComponent<Rigidbody>().AddRelativeForce(player.transform.up * force*0.2f);
			}
         }
	}
}
	private void PressCube(float force)
	{
		// Moves the player vertically by the same amount its height scale changes, scaled by the
		// frame time.
		player.transform.localPosition += new Vector3 (0f, force * Time.deltaTime, 0f);
		player.transform.localScale += new Vector3 (0f, force * Time.deltaTime, 0f);
	}

	public float scratch_speed = 1f;

	public float changeSpeed = 1f;
}
