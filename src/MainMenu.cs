using UnityEngine;

/// <summary>
/// Holds the menu's panels that other scripts check or hide: the game canvas, the fail menu and the
/// hard-mode info's block image.
/// </summary>
public class MainMenu : MonoBehaviour
{
	public GameObject Gamecanvas;
	public GameObject failM;
	public GameObject blockimage;
}
