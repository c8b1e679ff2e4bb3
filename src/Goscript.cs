/*
 * Turns the target around helper at speed degrees per second. Timer sets speed, and
 * Collectcoinsuper disables the component during resets.
 */
using UnityEngine;

public class Goscript : MonoBehaviour {

	public GameObject newcoin;
	public GameObject helper;
	public GameObject[] coins;
	public GameObject[] metka;
	public float speed;

	/// <summary>
	/// Puts one random coin prefab at each metka, 0.8 above it and moved up to 0.2 in x and z.
	/// newcoin holds only the last one made.
	/// </summary>
	public void CoinSpawn(){
		for(int i=0;i<metka.Length;i++){
			int n = Random.Range (0, coins.Length);
			float shiftX = UnityEngine.Random.Range(-0.2f, 0.2f);
			float shiftZ = UnityEngine.Random.Range(-0.2f, 0.2f);
			newcoin = Instantiate(coins[n],new Vector3(metka[i].transform.position.x+shiftX,metka[i].transform.position.y+0.8f,metka[i].transform.position.z+shiftZ), Quaternion.identity);
	}
	}

	void Update()
	{
		transform.RotateAround(helper.transform.position,Vector3.up * 20,speed*Time.deltaTime);
	}
}
