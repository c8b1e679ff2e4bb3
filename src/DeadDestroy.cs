/*
 * Handles the player touching this block while the "DeadGame" preference is 1. If the game canvas
 * is active, it waits 0.9 seconds, and if the fail menu is still hidden, it plays a sound and sets
 * Already.
 */
using UnityEngine;
using System.Collections;

public class DeadDestroy : MonoBehaviour
{
	bool Already;

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player" && PlayerPrefs.GetInt("DeadGame") == 1)
		{
			StartCoroutine("Destroy");
		}
	}

	IEnumerator Destroy()
	{
		if(GameObject.Find("Canvas").GetComponent<MainMenu>().Gamecanvas.activeSelf)
		{
			yield return new WaitForSeconds(0.9F);
			if(!GameObject.Find("Canvas").GetComponent<MainMenu>().failM.activeSelf)
			{
				GameObject.Find ("Main Camera").GetComponent<ButtonsAudio2> ().PlaySound ();


				Already = true;
			}
		}
	}
	
	IEnumerator animblock()
	{
		transform.parent.position = Vector3.Lerp (transform.parent.position, new Vector3 (transform.parent.position.x, -10F, transform.parent.position.z), 4F * Time.deltaTime);
		yield return new WaitForSeconds (0.5F);
		Already = false;
		
		yield return null;
	}

	void Update()
	{
		// While Already is set, each frame starts animblock. That coroutine moves the parent
		// toward y = -10 and clears the flag after 0.5 seconds.
		if(Already)
		{
			StartCoroutine("animblock");
		}
	}
}
