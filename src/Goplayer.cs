/*
 * While the fail menu is hidden and the player's y is between 0.8 and 5, keeps this object 11.1
 * units ahead on x, on the player's z, at its own height.
 */
using UnityEngine;

public class Goplayer : MonoBehaviour {
    
	public GameObject player;

	void Update () {

	  if(GameObject.Find("Canvas").GetComponent<FailMenu>().failMenuUI.activeSelf == false)
	  {
        if (player.transform.position.y > 0.8f)
        {
            if (player.transform.position.y < 5)
            {
                transform.position = new Vector3(player.transform.position.x + 11.1f, transform.position.y, player.transform.position.z);
            }
        }
	  }
	}
}
