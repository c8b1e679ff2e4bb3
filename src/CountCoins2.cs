/*
 * Shows the stored coin total once, at start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CountCoins2 : MonoBehaviour {
    Text txt;

    void Start()
    {
        txt = GetComponent<Text>();
        txt.text = PlayerPrefs.GetInt("Coins").ToString();
    }
}
