using UnityEngine;

/// <summary>
/// Puts the saved skin choice back during start-up. The choice is read when the scene wakes, before
/// GameManager and GameCreator save the scene's default over it, so this object wakes first.
/// </summary>
public class SaveLoad : MonoBehaviour
{
	int savedKnifeID;

	void Awake()
	{
		savedKnifeID = PlayerPrefs.GetInt("Textures");
	}

	public void Loading()
	{
		GameCreator gameCreator = GetComponent<GameCreator>();
		gameCreator.currentKnifeID = savedKnifeID;
		gameCreator.Textures();
	}
}
