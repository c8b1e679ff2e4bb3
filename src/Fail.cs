/*
 * When the player enters this trigger, it sets b, calls Fail on the Canvas FailMenu and disables
 * its own collider so it does not fire again.
 */
using UnityEngine;

public class Fail : MonoBehaviour
{
	public static Fail fail;
	public bool b;

	public void Start()
	{
		b = false;
	}

	public void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player" || other.gameObject.tag == "player")
		{
			b = true;
			GameObject.Find("Canvas").GetComponent<FailMenu>().Fail();
			GetComponent<Collider>().enabled = false;
		}
	}


}
