/*
 * Destroys this object after 2.2 seconds if the game canvas is active when it spawns.
 */
using UnityEngine;

public class DestroyCoin : MonoBehaviour
{
	void Start ()
	{
		if(GameObject.Find("Canvas").GetComponent<MainMenu>().Gamecanvas.activeSelf)
		{
			Destroy(gameObject, 2.2F);
		}

	}
}
