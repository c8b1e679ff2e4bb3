/*
 * Handles the player's coin pickups and the end of each jump. Trigger hits on coin tags add to the
 * stored "Coins" total and to coinssup, then show a "+N" popup through ONplus. Landing on
 * "Target", touching "deadsuper" or rising above y 5 sets t. While t is set, Update runs the reset
 * timer: it briefly enables Destroyer, pauses Goscript on "target" and, through stopcoin, the
 * coins, then puts the player back at start. coinyes and cosnulsa pass state from a pickup to the
 * landing that follows it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Collectcoinsuper : MonoBehaviour {
	public Text coins;
    public Text plus;
    private Collider coll;
    public ParticleSystem PS;
    public GameObject start;
    public GameObject Detectclicks;
    public GameObject Destroyer;
    public GameObject fonplus;
    /// <summary>
    /// While true, Update counts timestop down toward a reset. Setting it again while it is already
    /// true does not restart the count.
    /// </summary>
    public bool t;
    public bool p;
    /// <summary>
    /// Starts at 1 and falls by deltaTime while t is set. Below 0.5 the player resets and it goes
    /// back to 1, so a reset comes about half a second after t is set.
    /// </summary>
    public float timestop = 1;
    /// <summary>
    /// Read by rotatecoin: false stops the coins turning during a reset.
    /// </summary>
    public bool stopcoin;
    /// <summary>
    /// True from a pickup until ONplus ends, so the popup keeps its "+N" text and no random phrase
    /// replaces it.
    /// </summary>
    public bool cosnulsa;
    public AudioClip CoinOff;
    public AudioClip TriggerEnt;
    /// <summary>
    /// Set by a pickup so the next landing skips its thud sound. Any landing then clears it.
    /// </summary>
    public bool coinyes;
    public int fraza;
    /// <summary>
    /// Coins taken in this scene only, apart from the stored total. Timer reads it at time out.
    /// </summary>
    public int coinssup;

    /// <summary>
    /// Casts a ray down from the centre, half the collider height plus 0.1, so it is true only when
    /// something lies just below.
    /// </summary>
    public bool Grounded()
    {
        coll = GetComponent<Collider>();
        return Physics.Raycast(transform.position, Vector3.down, coll.bounds.extents.y + 0.1f);
    }

    void Start(){
        fonplus.SetActive(false);
        stopcoin = true;
        Destroyer.SetActive(false);
        t = false;
        // The stored total is shown from the start, before any pickup.
        coins.text = PlayerPrefs.GetInt("Coins").ToString();
    }

	public void OnTriggerEnter(Collider other) {
		// The four coin branches differ only in the amount added, 1 to 4, which goes to the stored
		// total, the label and coinssup alike.
		if (other.tag == "Coins"){
            coinyes=true;
            if (PlayerPrefs.GetString("Music") != "no"){
                GetComponent<AudioSource>().clip = CoinOff;
                GetComponent<AudioSource>().Play();
            }
			Destroy(other.gameObject);
			// The total is written back at once, so a reload keeps the pickup.
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+1);
			coins.text =PlayerPrefs.GetInt("Coins").ToString();
        plus.text = "+1";
        cosnulsa = true;
        // cosnulsa is already true here, so ONplus only flashes the "+1" background.
        StartCoroutine("ONplus");
		coinssup+=1;
		}
		else if (other.tag == "Coinsx2"){
            coinyes=true;
            if (PlayerPrefs.GetString("Music") != "no"){
                GetComponent<AudioSource>().clip = CoinOff;
                GetComponent<AudioSource>().Play();
            }
			Destroy(other.gameObject);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+2);
			coins.text =PlayerPrefs.GetInt("Coins").ToString();
        plus.text = "+2";
        cosnulsa = true;
        StartCoroutine("ONplus");
		coinssup+=2;
		}
		else if (other.tag == "Coinsx3"){
            coinyes=true;
            if (PlayerPrefs.GetString("Music") != "no"){
                GetComponent<AudioSource>().clip = CoinOff;
                GetComponent<AudioSource>().Play();
            }
			Destroy(other.gameObject);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+3);
			coins.text =PlayerPrefs.GetInt("Coins").ToString();
        plus.text = "+3";
        cosnulsa = true;
        StartCoroutine("ONplus");
		coinssup+=3;
		}
		else if (other.tag == "Coinsx4"){
            coinyes=true;
            if (PlayerPrefs.GetString("Music") != "no"){
                GetComponent<AudioSource>().clip = CoinOff;
                GetComponent<AudioSource>().Play();
            }
			Destroy(other.gameObject);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+4);
			coins.text =PlayerPrefs.GetInt("Coins").ToString();
        plus.text = "+4";
        cosnulsa = true;
        StartCoroutine("ONplus");
		coinssup+=4;
		}
		else if(other.tag == "deadsuper"){
        StartCoroutine("ONplus");
        t = true;
        Detectclicks.SetActive(false);
		}
	 }

    public void OnCollisionEnter(Collision collision)
    {
        // Any touch of the target ends the attempt through t. Sound, particles and the popup
        // happen only if the player is grounded.
        if (collision.gameObject.tag == "Target")
        {
            if (Grounded())
            {
                if (coinyes==false){
                if (PlayerPrefs.GetString("Music") != "no"){
                GetComponent<AudioSource>().clip = TriggerEnt;
                GetComponent<AudioSource>().Play();
                }
                }
                // Particles go to the player's x and z at a fixed height of 0.5.
                PS.transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
                PS.Play();
                coinyes = false;
                // Shows a random phrase unless a coin popup started just before is still running.
                StartCoroutine("ONplus");
            }
            t = true;
            Detectclicks.SetActive(false);
        }
       else if (collision.gameObject.tag == "groundblock")
        {
            if (coinyes==false){
                if (PlayerPrefs.GetString("Music") != "no"){
                GetComponent<AudioSource>().clip = TriggerEnt;
                GetComponent<AudioSource>().Play();
            }
            }
            PS.transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
            PS.Play();
            coinyes = false;
        }
    }

    /// <summary>
    /// Sets the text first, then shows fonplus for one second and clears cosnulsa so later calls
    /// can pick phrases again.
    /// </summary>
    IEnumerator ONplus()
    {
        if (cosnulsa == false)
        {
            // The upper bound is exclusive for ints, so fraza is 1 to 6 and each value has a
            // phrase.
            fraza = Random.Range(1, 7);
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
            if (fraza == 1)
            {
                plus.text = "Попробуй еще раз!";
            }
            if (fraza == 2)
            {
                plus.text = "Не сдавайся!";
            }
            if (fraza == 3)
            {
                plus.text = "Ты сможешь!";
            }
            if (fraza == 4)
            {
                plus.text = "Еще разок!";
            }
            if (fraza == 5)
            {
                plus.text = "Почти получилось!";
            }
            if (fraza == 6)
            {
                plus.text = "Старайся лучше!";
            }
            }
            else if (Application.systemLanguage != SystemLanguage.Russian)
            {
            if (fraza == 1)
            {
                plus.text = "Try again!";
            }
            if (fraza == 2)
            {
                plus.text = "Don't give up!";
            }
            if (fraza == 3)
            {
                plus.text = "You can do this!";
            }
            if (fraza == 4)
            {
                plus.text = "Do it once again!";
            }
            if (fraza == 5)
            {
                plus.text = "Almost there!";
            }
            if (fraza == 6)
            {
                plus.text = "Try harder!";
            }
            }
        }

        // The short wait lets the text be set before the background appears.
        yield return new WaitForSeconds(.01f);
        fonplus.SetActive(true);
        yield return new WaitForSeconds(1f);
        fonplus.SetActive(false);
        cosnulsa = false;

        yield return null;
    }
	
	void Update () {
        // Rising above 5 is a miss; t keeps it to one until the reset.
        if (transform.position.y > 5)
        {
            if (!t)
            {
                StartCoroutine("ONplus");
                t = true;
                Detectclicks.SetActive(false);
            }
        }
        // Once timestop is reset to 1 and t is cleared, this block stays idle until t is set
        // again.
        if (t && timestop > 0)
		{
            // With timestop starting at 1, Destroyer is on only in the window from 0.6 down to
            // 0.55, about three frames at 60 fps, and off every other frame.
            if (timestop > 0.55 && timestop < 0.6)
                Destroyer.SetActive(true);
            else
                Destroyer.SetActive(false);

            stopcoin = false;
            // The target stops turning for the whole reset and is enabled again below.
            GameObject.Find("target").GetComponent<Goscript>().enabled = false;
            timestop -= Time.deltaTime;
			// Example: at 60 fps about 31 frames pass from 1 to below 0.5, and then the player
			// returns to start with rotation cleared.
			if(timestop<0.5){
                transform.rotation = Quaternion.identity;
                transform.position = new Vector3(start.transform.position.x, start.transform.position.y, start.transform.position.z);
                t=false;
                timestop = 1;
                GameObject.Find("target").GetComponent<Goscript>().enabled = true;
                stopcoin = true;
        }
		}
	}
}
