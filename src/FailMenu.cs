/*
 * Fail activates the panel wired into failMenuUI; this script never hides it.
 */
using UnityEngine;

public class FailMenu : MonoBehaviour
{
	public GameObject failMenuUI;

	public void Fail()
	{
		failMenuUI.SetActive(true);
	}
}
