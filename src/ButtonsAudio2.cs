/*
 * Plays one of two assigned clips on this object's AudioSource when a button calls it, unless the
 * saved "Music" preference is "no".
 */
using UnityEngine;

public class ButtonsAudio2 : MonoBehaviour {

	public AudioClip Timez;
	public AudioClip PSound;



	public void Time()
	{
		if(PlayerPrefs.GetString("Music") != "no")
		{
			GetComponent<AudioSource>().clip = Timez;
			GetComponent<AudioSource>().Play ();
		}
	}

	public void PlaySound()
	{
		if(PlayerPrefs.GetString("Music") != "no")
		{
			GetComponent<AudioSource>().clip = PSound;
			GetComponent<AudioSource>().Play ();
		}
	}


}
