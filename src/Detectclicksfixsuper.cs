/*
 * On each physics step, turns proverkaclicks off while the player's y is above 0.8 and at most
 * 1.01, and on otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Detectclicksfixsuper : MonoBehaviour {
	public GameObject player;
	public GameObject proverkaclicks;
	
	void FixedUpdate () {
		if(player.transform.position.y > 0.8f && player.transform.position.y <= 1.01f)
		{
            proverkaclicks.SetActive(false); 
        }
		else
		{
            proverkaclicks.SetActive(true); 
        }
	}
}
