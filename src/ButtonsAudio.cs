using UnityEngine;

public class ButtonsAudio : MonoBehaviour {

	public AudioClip CoinSound;
	public AudioClip SwingSound;

	public void upcoin()
	{
		// Like ButtonsAudio2, silent when the Music preference is exactly "no".
		if(PlayerPrefs.GetString("Music") != "no")
		{
			GetComponent<AudioSource>().clip = CoinSound;
			GetComponent<AudioSource>().Play ();
		}
	}

	public void SwingKnife()
	{
		if(PlayerPrefs.GetString("Music") != "no")
		{
			GetComponent<AudioSource>().clip = SwingSound;
			GetComponent<AudioSource>().Play ();
		}
	}
}
