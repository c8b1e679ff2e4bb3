/*
 * Shows the saved "Coins" PlayerPrefs count in this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountCoins : MonoBehaviour 
{

	private Text txt;
	
	
	void Update () 
	{

		txt = GetComponent<Text>();

		txt.text = (PlayerPrefs.GetInt("Coins")).ToString();
	}
	

}
