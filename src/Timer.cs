/*
 * Runs the round: a start countdown, then 30 seconds of play, then a coin summary and a return to
 * "jump". Update switches the gameplay objects and the target's speed at each phase. GoTimer plays
 * the sound track for the same round when music is on. Achievements are reported only for a
 * signed-in user.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour {
	public Text starttime;
	public Text endtime;
	public Text _CoinsEnd;
	public GameObject score;
	public GameObject timetostart;
	public GameObject money;
	public GameObject detectclicks;
	public GameObject image;
	public GameObject pause;
	public GameObject EndCoins;

	/// <summary>
	/// Start countdown. Above 0.5 it shows the rounded number, and after that it shows "GO".
	/// </summary>
	public float timeRemainingStart =2.5f;
	/// <summary>
	/// Falls only after the countdown. Below 2.3, Update turns the gameplay UI on.
	/// </summary>
	public float perStart=2;

	public float perEnd=2;
	/// <summary>
	/// Play time. It counts only while score is active, so it starts once gameplay is enabled.
	/// </summary>
	public float timeRemainingEnd = 30;

    public AudioClip TimeEnd;
    public AudioClip OutTime;
    public AudioClip StartTime;
    public int SoundID;

    private const string achiv12 = "ACHIEVEMENT_ID_12";
    private const string achiv13 = "ACHIEVEMENT_ID_13";
    private const string achiv14 = "ACHIEVEMENT_ID_14";

	public void GetTheAchiv(string id)
      {
        // Reports full progress. The callback only logs on success.
        Social.ReportProgress(id, 100.0f, (bool success) =>
        {
            if (success) print("Получено достижение: " + id);
        });
      }
	void Start()
	{
		if (Social.localUser.authenticated)
        {
			GetTheAchiv(achiv12);
        }

		// Every UI part but the countdown starts hidden, and Update shows them later.
		EndCoins.SetActive(false);
		if (PlayerPrefs.GetString("Music") != "no")
		{
		// The whole sound track is skipped when music is off.
		StartCoroutine("GoTimer");
		}
		detectclicks.SetActive(false);
		score.SetActive(false);
		pause.SetActive(false);
		image.SetActive(false);
		timetostart.SetActive(true);
		money.SetActive(false);
	}

	/// <summary>
	/// Start clip for 3 s, then a looping clip for 29.3 s with volume 0.8, 0.9 and 1 in 10 s steps,
	/// then the end clip once.
	/// </summary>
	IEnumerator GoTimer()
	{
		GetComponent<AudioSource>().clip = StartTime;
        GetComponent<AudioSource>().volume = 1;
        GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3);
        GetComponent<AudioSource>().clip = TimeEnd;
        GetComponent<AudioSource>().volume = 0.8f;
		GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(10);
        GetComponent<AudioSource>().volume = 0.9f;
        yield return new WaitForSeconds(10);
        GetComponent<AudioSource>().volume = 1;
        yield return new WaitForSeconds(9.3f);
        GetComponent<AudioSource>().clip = OutTime;
        GetComponent<AudioSource>().volume = 1;
		GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Play();
	}

	void Update () {
	if(timeRemainingStart > 0.5f){
		detectclicks.SetActive(false);
        GameObject.Find("target").GetComponent<Goscript>().speed = 0;
		score.SetActive(false);
		// Mathf.Round rounds halves to even, so 1.5 shows 2 and 2.5 shows 2.
		starttime.text = ""+ Mathf.Round(timeRemainingStart);
		timeRemainingStart -= Time.deltaTime;
	}
	else
	{
		perStart-=Time.deltaTime;
		starttime.text = "GO";
	}

	// Runs every frame while true, so the speed and visibility are set again each frame, not once.
	if(perStart<2.3f){
		detectclicks.SetActive(true);
        GameObject.Find("target").GetComponent<Goscript>().speed = 100;
		timetostart.SetActive(false); 	
		money.SetActive(true);
		score.SetActive(true);
		pause.SetActive(true);
		image.SetActive(true);	
	}
	
	if(score.activeSelf){
	// Ends at 0.5 rather than 0, so the last number shown is 1.
	if(timeRemainingEnd > 0.5f){
		endtime.text = ""+ Mathf.Round(timeRemainingEnd);
		timeRemainingEnd -= Time.deltaTime;
	}
		else
		{
		 _CoinsEnd.text = "+" +GameObject.Find("player2").GetComponent<Collectcoinsuper>().coinssup;
         // Reached every frame of the end phase, so with 25 or more coins the achievement is
         // reported again each frame until the scene loads.
         if (GameObject.Find("player2").GetComponent<Collectcoinsuper>().coinssup >= 25)
          if (Social.localUser.authenticated)
            {
			GetTheAchiv(achiv13);
            }
		EndCoins.SetActive(true);
		detectclicks.SetActive(false);
		if (Application.systemLanguage == SystemLanguage.Russian)
		{endtime.text = "Время вышло!";}
		else if (Application.systemLanguage != SystemLanguage.Russian)
		{endtime.text = "Time out!";}
		// Keeps the summary up for perEnd seconds, 2 by default, before going back to the menu
		// scene.
		perEnd-=Time.deltaTime;
		if(perEnd<0.1f){SceneManager.LoadScene("jump");}	
		}
	}
	}
}
