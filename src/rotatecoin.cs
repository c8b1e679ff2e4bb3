/*
 * Turns this coin around helper along with the target: it copies the target's speed while stopcoin
 * is true and stops during a reset.
 */
using UnityEngine;

public class rotatecoin : MonoBehaviour {
	public GameObject helper;
	public float speed;

	void Update()
	{
		if(GameObject.Find("player2").GetComponent<Collectcoinsuper>().stopcoin){
		speed = GameObject.Find("target").GetComponent<Goscript>().speed;
		}
		else
		{
		speed = 0;	
		}
		transform.RotateAround(helper.transform.position,Vector3.up * 20,speed*Time.deltaTime);
	}
}
