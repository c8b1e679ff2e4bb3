using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts one point for each landing that GameCreator grades on this trigger; GameCreator adds the
/// second point of a "+2" itself.
/// </summary>
public class Score : MonoBehaviour
{
	public int Score_player;
	public Text scoreText;

	void OnTriggerEnter(Collider other)
	{
		GameCreator gameCreator = GetComponent<GameCreator>();
		if(gameCreator.Grounded() && gameCreator.player.transform.position.y > 0.9 && gameCreator.player.transform.position.y < 1.1)
		{
			Score_player++;
		}
	}

	void Update()
	{
		scoreText.text = Score_player.ToString();
	}
}
