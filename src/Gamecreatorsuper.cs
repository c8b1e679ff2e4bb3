/*
 * Sets up the scene and keeps the player's spin tied to height. Awake caps the frame rate, clears
 * any pause left in timeScale and puts the chosen skin from the stored "Textures" value onto
 * pldef. Update spins the player while it is high and squares it up as it comes down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gamecreatorsuper : MonoBehaviour {
 public Texture id1;
	public Texture id2;
	public Texture id3;
	public Texture id4;
	public Texture id5;
	public Texture id6;
	public Texture id7;
	public Texture id8;
	public Texture id9;
	public Texture id10;
	public Texture id11;

	public GameObject player;
	public GameObject pldef;

	public void Awake()
	{  
    Application.targetFrameRate = 100;
    Time.timeScale = 1;
		// A stored value of 0, which is also what an unset key gives, uses id1 like 1. Values from
		// 2 to 11 use the matching texture. Any other value leaves the material as it is.
		if((PlayerPrefs.GetInt("Textures")==1)||(PlayerPrefs.GetInt("Textures")==0)){pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id1;}
		else if(PlayerPrefs.GetInt("Textures")==2){pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id2;}
		else if(PlayerPrefs.GetInt("Textures")==3){pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id3;}
		else if(PlayerPrefs.GetInt("Textures")==4){pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id4;}
		else if(PlayerPrefs.GetInt("Textures")==5){pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id5;}
		else if(PlayerPrefs.GetInt("Textures")==6){pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id6;}
		else if(PlayerPrefs.GetInt("Textures")==7){pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id7;}
		else if(PlayerPrefs.GetInt("Textures")==8){pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id8;}
		else if(PlayerPrefs.GetInt("Textures")==9){pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id9;}
		else if(PlayerPrefs.GetInt("Textures")==10){pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id10;}
		else if(PlayerPrefs.GetInt("Textures")==11){pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id11;}
	}

	void Start(){
		player.transform.rotation = Quaternion.identity;
	}
	void Update()
	{
		// Above 1.3 the player turns 30 degrees each frame, with no deltaTime, so the spin rate
		// follows the frame rate. From 1.1 to 1.3 the rotation is cleared so it lands square. At
		// 1.1 or below nothing changes.
		if (player.transform.position.y > 1.3f)
			{
				player.transform.Rotate(Vector3.up * 30);
			}
			else if (player.transform.position.y > 1.1f && player.transform.position.y <= 1.3f)
			{
				player.transform.rotation = Quaternion.identity;
			}
	}
}
