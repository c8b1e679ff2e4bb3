/*
 * On any collision of this body, it freezes its own rotation if the player is grounded and
 * unfreezes it if not.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Rigidbody))]
public class Neupadisuper : MonoBehaviour {
    protected Collider coll;
	public GameObject player;

	bool Grounded()
     {
		coll = player.GetComponent<Collider>();
         // The ray starts at the player's centre, not at this object.
         return Physics.Raycast(player.transform.position, Vector3.down, coll.bounds.extents.y + 0.1f);
     }

     void OnCollisionEnter(Collision other) {
		Rigidbody rb = GetComponent<Rigidbody>();
        if (Grounded())
        {
				rb.freezeRotation = true;
        }
		else if(Grounded()==false)
		{
				rb.freezeRotation = false;
		}
	 }
}
