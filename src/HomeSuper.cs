/*
 * Button handler that clears any pause and loads the "jump" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeSuper : MonoBehaviour {

	public void Menu()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("jump");
	}
}
