/*
 * On any collision, spawns a new set of coins on the target. If the player hit it while grounded,
 * it first turns off the reset Destroyer on "player2".
 */
using UnityEngine;

public class SpawnCOin : MonoBehaviour {
	 protected Collider coll;
	public GameObject player;
    
	bool Grounded()
     {
		coll = player.GetComponent<Collider>();
         return Physics.Raycast(player.transform.position, Vector3.down, coll.bounds.extents.y + 0.1f);
     }

     public void OnCollisionEnter( Collision collision){
	     if (collision.gameObject.tag == "Player" && Grounded())
         {
	        GameObject.Find("player2").GetComponent<Collectcoinsuper>().Destroyer.SetActive(false);
         }
	        // Runs for every collision, not only the player's.
	        GameObject.Find("target").GetComponent<Goscript>().CoinSpawn();
     }
}
