/*
 * Counts the coins the player picks up and shows the saved total. Touching a trigger tagged
 * "Coins" or "Coinsx2" adds 1 or 2 to the "Coins" PlayerPrefs value and plays a sound through
 * ButtonsAudio on the Canvas. It then spawns an effect at the coin's position, destroys the coin
 * and shows a +1 or +2 label for one second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CollectCoin : MonoBehaviour
{
	public Text coins;
	public GameObject Shop;
	public GameObject plus1;
	public GameObject plus2;
	public GameObject vmestocoin;
	public GameObject vmestocoin2;
	public GameObject MainMenu;
	public AudioClip CoinOff;
	public bool coinyes;
	public int SoundID;

	void Start ()
	{
		coins.text = PlayerPrefs.GetInt("Coins").ToString();
	}

	public void OnTriggerEnter(Collider other) 
	{
		if(other.tag == "Coins")
		{

			coinyes = true;

			GameObject.Find("Canvas").GetComponent<ButtonsAudio>().upcoin();

			PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins")+1));
			coins.text = "x " + PlayerPrefs.GetInt("Coins").ToString();
			plus1.SetActive(true);
			Instantiate(vmestocoin, other.transform.position, Quaternion.identity);

			Destroy(other.gameObject);

			StartCoroutine(TextBB(plus1));


			
			
		}
		else if(other.tag == "Coinsx2")
		{

			coinyes = true;

			GameObject.Find("Canvas").GetComponent<ButtonsAudio>().upcoin();

			PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins")+2));
			coins.text = "x " + PlayerPrefs.GetInt("Coins").ToString();
			plus2.SetActive(true);
			Instantiate(vmestocoin2, other.transform.position, Quaternion.identity);

			Destroy(other.gameObject);
			
			StartCoroutine(TextBB(plus2));
		}
	}

	IEnumerator TextBB(GameObject obj)
	{
		yield return new WaitForSeconds(1F);
		obj.SetActive(false);
		
		
		yield return null;
	}
	
	
	void Update()
	{
		// Rewrites the text every frame from PlayerPrefs, so the "x " prefix set on pickup is
		// replaced on the next Update.
		coins.text = PlayerPrefs.GetInt("Coins").ToString();
	}
}
