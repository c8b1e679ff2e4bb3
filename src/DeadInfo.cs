/*
 * Manages a mode stored as 0 or 1 in the "DeadGame" preference, along with the panel that offers
 * it. Start shows the icon and label matching the saved value and picks the Russian or English
 * objects from the system language. GO sets the mode to 1, reports an achievement if the user is
 * signed in and closes the panel. Rano sets 0 and closes the panel, and AntiGO sets 0 and swaps
 * the icons back.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeadInfo : MonoBehaviour
{
	public GameObject Info;
	public GameObject EngBut;
	public GameObject EngBut2;
	public GameObject RusBut;
	public GameObject RusBut2;
	public GameObject Eng;
	public GameObject Rus;
	public GameObject Ico1;
	public GameObject Ico2;
	public GameObject DeadlyGameTXT;
	const string achiv14 = "ACHIEVEMENT_ID_PLACEHOLDER";

	public void GetTheAchiv(string id)
	{
		// Reports full progress (100) through Unity's Social API and logs only when the report
		// succeeds.
		Social.ReportProgress(id, 100.0f, success => { if (success) {print("Получено достижение: " + id); } } );
	}

	void Start()
	{
		// A saved value other than 0 or 1 leaves the icons and label unchanged.
		if(PlayerPrefs.GetInt("DeadGame") == 0)
		{
			Ico1.SetActive(true);
			Ico2.SetActive(false);
			DeadlyGameTXT.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("DeadGame") == 1)
		{
			Ico1.SetActive(false);
			Ico2.SetActive(true);
			DeadlyGameTXT.SetActive(true);
		}


		if(Application.systemLanguage == SystemLanguage.Russian)
		{
			Rus.SetActive(true);
			RusBut.SetActive(true);
			RusBut2.SetActive(true);
			Eng.SetActive(false);
			EngBut.SetActive(false);
			EngBut2.SetActive(false);
		} else if(Application.systemLanguage != SystemLanguage.Russian)
		{
			Rus.SetActive(false);
			RusBut.SetActive(false);
			RusBut2.SetActive(false);
			Eng.SetActive(true);
			EngBut.SetActive(true);
			EngBut2.SetActive(true);
		}
	}

	public void Rano()
	{
		GameObject.Find ("Canvas").GetComponent<MainMenu> ().blockimage.SetActive (false);
		Info.SetActive(false);
		PlayerPrefs.SetInt("DeadGame", 0);
	}

	public void GO()
	{
		Ico1.SetActive(false);
		Ico2.SetActive(true);


		PlayerPrefs.SetInt("DeadGame", 1);
		if (Social.localUser.authenticated)
		{
			GetTheAchiv(achiv14);
		}
		DeadlyGameTXT.SetActive(true);
		GameObject.Find ("Canvas").GetComponent<MainMenu> ().blockimage.SetActive (false);

		Info.SetActive(false);
	}


	public void AntiGO()
	{
		Ico1.SetActive(true);
		DeadlyGameTXT.SetActive(false);
		PlayerPrefs.SetInt("DeadGame", 0);
		Ico2.SetActive(false);
	}

}
