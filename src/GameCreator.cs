/*
 * Grades each landing of the player on a block by where it touches down, then spawns a smaller
 * block ahead of the player on a randomly chosen axis. OnTriggerEnter does the grading and the
 * spawning, and writes the shared fields a, b, randcoin, inst_obj, newcoin and the test and etest
 * zone bounds. While Already is set, Update starts animblock, which reads those fields to slide
 * the new block and its coin into place. Start places the first block and runs Nastarte, a timed
 * start-up sequence that loads saved data and switches camera and fail-menu control on. Textures
 * applies the texture picked by currentKnifeID to pldef and stores that ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameCreator : MonoBehaviour
{
    public static GameCreator gamecreator;
    /// <summary>
    /// Gets one of six messages, picked by RandText, for the landing's grade and the system
    /// language.
    /// </summary>
    public Text napoxvale;
    /// <summary>
    /// Shows "+1" or "+2" for the latest graded landing.
    /// </summary>
    public Text plus1;
    public GameObject player;
    /// <summary>
    /// Coin prefab used when the DeadGame pref is 0; coinx2 is used when it is 1.
    /// </summary>
    public GameObject coin;
    public GameObject coinx2;
    /// <summary>
    /// Moved and scaled to match each new block's footprint; its x or z scale sets the landing
    /// zones.
    /// </summary>
    public GameObject specblock;
    public GameObject shop;
    public GameObject failmenu;
    public GameObject pldef;
    /// <summary>
    /// The coin spawned with the latest block. animblock checks it for null, because a block may be
    /// spawned without one.
    /// </summary>
    public GameObject newcoin;
    public GameObject up;
    /// <summary>
    /// The block the player must land on next; animblock moves this one.
    /// </summary>
    public GameObject inst_obj;
    public GameObject partsys;
    public GameObject smTexture;
    /// <summary>
    /// Background for the praise text. It is shown on each graded landing and hidden by FonPokaz
    /// one second later.
    /// </summary>
    public GameObject FonPoxvala;
    /// <summary>
    /// 0 and 1 both map to id1, and 2 to 11 map to id2 to id11; any other value leaves the texture
    /// unchanged.
    /// </summary>
    public int currentKnifeID;
    /// <summary>
    /// a &gt;= b puts the next block along x and b &gt; a puts it along z. The spawn code and the
    /// grading code use the same test, so they agree on the axis.
    /// </summary>
    public int a;
    public int b;
    /// <summary>
    /// Rolled 1 to 9 for each spawn; it decides whether a coin comes with the block and where the
    /// block starts.
    /// </summary>
    public int randcoin;
    public int RandText;
    public int a1;
    public int b1;
    /// <summary>
    /// Rolled from -0.4 to -0.1 and added to the prefab's x and z scale, so each new block is 0.1
    /// to 0.4 units narrower than its prefab.
    /// </summary>
    public float c;
    /// <summary>
    /// Scales the Lerp factor in animblock: twice this value for the block and three times it for
    /// the coin.
    /// </summary>
    public float speed;
    public float changespeed;
    /// <summary>
    /// Landing zones along x for the current block: test is the left edge, test2 a quarter of the
    /// width, test3 the right edge and test5 the centre.
    /// </summary>
    public float test;
    public float test2;
    public float test3;
    public float test5;
    /// <summary>
    /// The same four zone bounds as the test fields, measured along z for blocks spawned on that
    /// axis.
    /// </summary>
    public float etest;
    public float etest2;
    public float etest3;
    public float etest5;
    /// <summary>
    /// Block prefabs; each spawn picks one at random, and an empty array makes the index lookup
    /// throw.
    /// </summary>
    public GameObject[] blocks;
    public Texture id1;
    public Texture id2;
    public Texture id3;
    public Texture id4;
    public Texture id5;
    public Texture id6;
    public Texture id7;
    public Texture id8;
    public Texture id9;
    public Texture id10;
    public Texture id11;

    /// <summary>
    /// Set when the player's collider enters the trigger and cleared by animblock 0.5 s later.
    /// While it is true, Update starts a new animblock every frame.
    /// </summary>
    public bool Already;
    int spawn2;
    int spawn3;

    protected Collider coll;
    /// <summary>
    /// Hold the spawn coordinate chosen along the axis that was last used.
    /// </summary>
    public float spawnz;
    public float spawnx;

    /// <summary>
    /// Saved position of FonPoxvala, so Nastarte can move it off screen and put it back.
    /// </summary>
    Vector2 FonP;

    /// <summary>
    /// Nastarte gives up when the shop is already active, so the shop is hidden here, before Start
    /// runs, to let the start-up sequence go ahead.
    /// </summary>
    void Awake()
    {
      FonPoxvala.SetActive(false);
      Textures();
      shop.SetActive(false);
      failmenu.SetActive(false);
    }
    /// <summary>
    /// Casts a ray straight down from the player's position. Its length is half the collider's
    /// bounds height plus 0.1, so it hits only when something lies just under the collider.
    /// </summary>
    public bool Grounded()
    {
        coll = player.GetComponent<Collider>();
        return (Physics.Raycast(player.transform.position, -Vector3.up, coll.bounds.extents.y + 0.1f));

    }
    /// <summary>
    /// Start-up sequence lasting about 1 s (0.001 + 0.2 + 0.2 + 0.6). It loads saved data while the
    /// player's visuals are hidden, then enables play control and puts the praise background back.
    /// </summary>
    public IEnumerator Nastarte()
    {
        // Does nothing when the shop is already showing.
        if (shop.activeSelf == true)
        {
            yield break;
        }

        // The shop is parked far away and activated, so it is active but off screen while Loading
        // runs; its old position is restored afterwards.
        Vector3 shopPosition = new Vector3(shop.transform.position.x, shop.transform.position.y, shop.transform.position.z);
        shop.transform.position = new Vector3(16641, 307, 0);

        shop.SetActive(true);

        // smTexture covers the start until 0.4 s later, and the player's animation, mesh, sound
        // and particles are off meanwhile.
        smTexture.SetActive(true);
        player.GetComponent<Animator>().enabled = false;
        pldef.GetComponent<MeshRenderer>().enabled = false;
        player.GetComponent<AudioSource>().enabled = false;

        partsys.SetActive(false);

        FonP = FonPoxvala.transform.position;

        // Moved off screen rather than disabled; the position saved in FonP is put back at the
        // end.
        FonPoxvala.transform.position = new Vector2(10000, 10000);

        // A coroutine always resumes on a later frame, so the objects switched above are active
        // for at least one frame before Loading is called.
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("specblock").GetComponent<SaveLoad>().Loading();

        shop.SetActive(false);
        shop.transform.position = shopPosition;

        // The player's animator runs for about 0.4 s and is switched off again further down.
        player.GetComponent<Animator>().enabled = true;
        player.GetComponent<AudioSource>().enabled = true;

        partsys.SetActive(true);
        pldef.GetComponent<MeshRenderer>().enabled = true;

        yield return new WaitForSeconds(0.2f);

        // GetString returns an empty string for a missing key, so music plays unless the pref is
        // exactly "no".
        if (PlayerPrefs.GetString("Music") != "no")
        {
            GameObject.Find("player").GetComponent<AudioSource>().Play();
        }

        GameObject.Find("player").GetComponent<Neupadi>().PS.transform.position = new Vector3(player.transform.position.x, 0.5f, player.transform.position.z);

        GameObject.Find("player").GetComponent<Neupadi>().PS.Play();

        yield return new WaitForSeconds(0.2f);
        smTexture.SetActive(false);
        // Stops the player's animation after about 0.4 s of play.
        player.GetComponent<Animator>().enabled = false;
        // GameManager.Awake disables these two components; they come back on here, about 0.4 s
        // after start-up begins.
        GameObject.Find("Main Camera").GetComponent<CameraControl>().enabled = true;
        GameObject.Find("Canvas").GetComponent<FailMenu>().enabled = true;

        up.SetActive(true);

        yield return new WaitForSeconds(0.6f);

        // Puts the praise background back about 1 s after the sequence began.
        FonPoxvala.transform.position = FonP;
    }
    /// <summary>
    /// Maps currentKnifeID to one of eleven textures on pldef's material, then saves the ID under
    /// "Textures". Awake, Start and every graded landing call it, so a changed ID shows from then
    /// on.
    /// </summary>
    public void Textures()
    {
        // 0, the default int value, shares id1 with ID 1.
        if (currentKnifeID == 1 || currentKnifeID == 0)
        {
            pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id1;
        }
        else if (currentKnifeID == 2)
        {
            pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id2;
        }
        else if (currentKnifeID == 3)
        {
            pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id3;
        }
        else if (currentKnifeID == 4)
        {
            pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id4;
        }
        else if (currentKnifeID == 5)
        {
            pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id5;
        }
        else if (currentKnifeID == 6)
        {
            pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id6;
        }
        else if (currentKnifeID == 7)
        {
            pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id7;
        }
        else if (currentKnifeID == 8)
        {
            pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id8;
        }
        else if (currentKnifeID == 9)
        {
            pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id9;
        }
        else if (currentKnifeID == 10)
        {
            pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id10;
        }
        else if (currentKnifeID == 11)
        {
            pldef.transform.GetComponent<MeshRenderer>().material.mainTexture = id11;
        }
        // Runs even when the ID matched no texture, so an out-of-range ID is still saved.
        PlayerPrefs.SetInt("Textures", currentKnifeID);
    }
    
    void Start()
    {
      up.SetActive(false);
        // With int bounds Random.Range excludes the upper one, so spawn is 0 to Length-1.
        int spawn = UnityEngine.Random.Range(0, blocks.Length);
        // The first block sits at the origin; every later block comes from OnTriggerEnter.
        inst_obj = Instantiate(blocks[spawn], Vector3.zero, Quaternion.identity);

        // Started by name, so the method name must stay "Nastarte".
        StartCoroutine("Nastarte");
        // Nastarte's WaitForSeconds uses scaled time, so it would never get past its first wait
        // while timeScale is 0.
        Time.timeScale = 1;
        Textures();
        // The same upright rotation that Update uses to stop the spin.
        player.transform.rotation = Quaternion.identity;
    }

    /// <summary>
    /// Plays the PoxvalaObj animation and hides the praise background one second later. A landing
    /// within that second shows the background again, but an earlier FonPokaz can still hide it.
    /// </summary>
    IEnumerator FonPokaz()
    {
        GameObject.Find("PoxvalaObj").GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1);
        FonPoxvala.SetActive(false);

        yield return null;
    }


    /// <summary>
    /// Entering the trigger grades the landing and spawns the next block. The grading uses the zone
    /// fields set by the previous spawn, and the spawn writes new ones for the next landing.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        // Only the player's tag sets Already, but any collider entering the trigger can reach the
        // grading below.
        if (other.gameObject.tag == "Player")
        {
            Already = true;
        }

        // Grading and spawning happen only when the player stands on something with y strictly
        // between 0.9 and 1.1.
        if (Grounded())
        {

            if (player.transform.position.y > 0.9)
            {
                if (player.transform.position.y < 1.1)
                {
                    // Range(1, 7) gives 1 to 6, so every branch below always sets one of its six
                    // messages.
                    RandText = UnityEngine.Random.Range(1, 7);

                    // a and b still hold the values rolled when the current block was placed, so
                    // this picks the axis that block was spawned on.
                    if (a > b || a == b)
                    {
                        // With the example zones from the spawn code (test 4.4, test2 0.3, test3
                        // 5.6, test5 5), x in (4.4, 4.7] or (5.3, 5.6) is an outer quarter and
                        // scores "+1" with praise.
                        if (player.transform.position.x > test && player.transform.position.x <= test + test2 || player.transform.position.x < test3 && player.transform.position.x > test3 - test2)
                        {
                            plus1.text = "+1";

                            if (Application.systemLanguage != SystemLanguage.Russian)
                            {
                                if (RandText == 1)
                                {
                                    napoxvale.text = "Good!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Nice!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Great!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Sweet!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "Successful!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "Done!";
                                }
                            }
                            else if (Application.systemLanguage == SystemLanguage.Russian)
                            {
                                if (RandText == 1)
                                {
                                    napoxvale.text = "Хорошо!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Неплохо!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Молодец!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Так держать!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "На уровне!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "Легкотня!";
                                }
                            }

                          // FonPokaz hides the background again after one second.
                          FonPoxvala.SetActive(true);

                          StartCoroutine("FonPokaz");
                        }
                        else if (player.transform.position.x > test + test2 && player.transform.position.x <= test5 || player.transform.position.x > test5 && player.transform.position.x < test3 - test2)
                        {

                            // Inner quarters: in the example, x in (4.7, 5.3) scores "+2".
                            plus1.text = "+2";

                            // Adds only 1 here; Score counts the other point of "+2" itself, as it
                            // does for every graded landing.
                            GameObject.Find("specblock").GetComponent<Score>().Score_player++;

                            if (Application.systemLanguage != SystemLanguage.Russian)
                            {
                                if (RandText == 1)
                                {
                                    napoxvale.text = "Super!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Awesome!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Excellent!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Marvellous!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "Perfect!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "Fantastic!";
                                }
                            }
                            else if (Application.systemLanguage == SystemLanguage.Russian)
                            {
                                if (RandText == 1)
                                {
                                    napoxvale.text = "Отлично!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Идеально!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Прекрасно!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Здорово!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "Великолепно!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "В яблочко!";
                                }

                            }

                          FonPoxvala.SetActive(true);

                          StartCoroutine("FonPokaz");
                        }
                        else
                        {
                            // Everything else scores "+1" with near-miss messages: a landing past
                            // either edge, or exactly on a bound that no test includes, such as
                            // 4.4 or 5.3 in the example.
                            plus1.text = "+1";

                            if (Application.systemLanguage != SystemLanguage.Russian)
                            {
                                if (RandText == 1)
                                {
                                    napoxvale.text = "Almost fell!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Was dangerous!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Phew!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Try harder!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "You can do it!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "Don't give up!";
                                }
                            }
                            else if (Application.systemLanguage == SystemLanguage.Russian)
                            {
                                if (RandText == 1)
                                {
                                    napoxvale.text = "Было опасно!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Чуть не упал!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Старайся лучше!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Повезло!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "На краю!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "Все получится!";
                                }
                            }

                          FonPoxvala.SetActive(true);

                          StartCoroutine("FonPokaz");
                        }
                    }
                    else if (b > a)
                    {
                        // The same three grades as the x branch, tested against the etest bounds
                        // along z.
                        if (player.transform.position.z > etest && player.transform.position.z <= etest + etest2 || player.transform.position.z < etest3 && player.transform.position.z > etest3 - etest2)
                        {
                            plus1.text = "+1";

                            if (Application.systemLanguage != SystemLanguage.Russian)
                            {
                                if (RandText == 1)
                                {
                                    napoxvale.text = "Good!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Nice!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Great!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Sweet!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "Successful!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "Done!";
                                }
                            }
                            else if (Application.systemLanguage == SystemLanguage.Russian)
                            {
                                if (RandText == 1)
                                {
                                    napoxvale.text = "Хорошо!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Неплохо!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Молодец!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Так держать!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "На уровне!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "Легкотня!";
                                }
                            }

                          FonPoxvala.SetActive(true);

                          StartCoroutine("FonPokaz");
                        }
                        else if (player.transform.position.z > etest + etest2 && player.transform.position.z <= etest5 || player.transform.position.z > etest5 && player.transform.position.z < etest3 - etest2)
                        {
                            plus1.text = "+2";

                            GameObject.Find("specblock").GetComponent<Score>().Score_player++;


                            if (Application.systemLanguage != SystemLanguage.Russian)
                            {
                                if (RandText == 1)
                                {
                                    napoxvale.text = "Super!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Awesome!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Excellent!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Marvellous!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "Perfect!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "Fantastic!";
                                }
                            }
                            else if (Application.systemLanguage == SystemLanguage.Russian)
                            {
                                if (RandText == 1)
                                {
                                    napoxvale.text = "Отлично!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Идеально!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Прекрасно!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Здорово!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "Великолепно!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "В яблочко!";
                                }
                            }

                          FonPoxvala.SetActive(true);

                          StartCoroutine("FonPokaz");
                        }
                        else
                        {
                            plus1.text = "+1";

                            if (Application.systemLanguage != SystemLanguage.Russian)
                            {
                                if (RandText == 1)
                                {
                                    napoxvale.text = "Almost fell!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Was dangerous!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Phew!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Try harder!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "You can do it!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "Don't give up!";
                                }
                            }
                            else if (Application.systemLanguage == SystemLanguage.Russian)
                            {

                                if (RandText == 1)
                                {
                                    napoxvale.text = "Было опасно!";
                                }
                                else if (RandText == 2)
                                {
                                    napoxvale.text = "Чуть не упал!";
                                }
                                else if (RandText == 3)
                                {
                                    napoxvale.text = "Cтарайся лучше!";
                                }
                                else if (RandText == 4)
                                {
                                    napoxvale.text = "Повезло!";
                                }
                                else if (RandText == 5)
                                {
                                    napoxvale.text = "На краю!";
                                }
                                else if (RandText == 6)
                                {
                                    napoxvale.text = "Все получится!";
                                }
                            }
                          FonPoxvala.SetActive(true);

                          StartCoroutine("FonPokaz");
                        }
                    }

                    // Re-applies the texture on every graded landing.
                    Textures();

                    // With int bounds the upper limit is excluded, so a, b and randcoin are 1 to
                    // 9. Over all 81 (a, b) pairs, 45 give a >= b (x axis) and 36 give b > a (z
                    // axis).
                    a = UnityEngine.Random.Range(1, 10); 
                    b = UnityEngine.Random.Range(1, 10);
                    c = UnityEngine.Random.Range(-0.4f, -0.1f);
                    randcoin = UnityEngine.Random.Range(1, 10);

                    // Picked even when no block is spawned; its prefab scale is still used for
                    // inst_obj below.
                    int spawn = UnityEngine.Random.Range(0, blocks.Length);

                    // && binds tighter than ||, so this Grounded() call applies only when a == b;
                    // Grounded() was already true above.
                    if (a > b || a == b && Grounded())
                    {
                        Vector3 spawnPosition = new Vector3();

                        spawnPosition.z = player.transform.position.z;
                        // The next block is 1.6 to 3.5 units ahead on x and in line with the
                        // player on z.
                        spawnPosition.x = UnityEngine.Random.Range(player.transform.position.x + 1.6f, player.transform.position.x + 3.5f);

                        spawnx = spawnPosition.x;
                        // While the fail menu is showing, no block is made, and the scaling and
                        // zone updates below then act on the previous inst_obj.
                        if (failmenu.activeSelf == false)
                        {
                            // Without a coin (randcoin not 1, 3 or 7) the block starts 7 below and
                            // 7 to one side on z, with a's parity choosing the side; with a coin
                            // it starts straight below. animblock then slides it to y 0 at the
                            // player's z.
                            if (a % 2 == 0 && randcoin != 3 && randcoin != 7 && randcoin != 10 && randcoin != 1)
                            {
                                inst_obj = Instantiate(blocks[spawn], new Vector3(spawnPosition.x, -7, spawnPosition.z + 7), Quaternion.identity);
                            }
                            else if (a % 2 != 0 && randcoin != 3 && randcoin != 7 && randcoin != 10 && randcoin != 1)
                            {
                                inst_obj = Instantiate(blocks[spawn], new Vector3(spawnPosition.x, -7, spawnPosition.z - 7), Quaternion.identity);
                            }
                            else if (randcoin == 3 || randcoin == 7 || randcoin == 10 || randcoin == 1)
                            {
                                inst_obj = Instantiate(blocks[spawn], new Vector3(spawnPosition.x, -7, spawnPosition.z), Quaternion.identity);
                            }
                        }
                        // Prefab scale plus c on x and z with y kept; for example, a prefab x of
                        // 1.5 and c of -0.3 give 1.2.
                        inst_obj.transform.localScale = new Vector3(blocks[spawn].transform.localScale.x + c,
                             blocks[spawn].transform.localScale.y,
                            blocks[spawn].transform.localScale.z + c);

                        // specblock takes the block's final spot at y 0.05 and its x and z scale,
                        // so the zones computed below match the block once animblock has moved it.
                        specblock.transform.position = new Vector3(spawnPosition.x, 0.05f, spawnPosition.z);
                        specblock.transform.localScale = new Vector3(inst_obj.transform.localScale.x,
                                specblock.transform.localScale.y,
                                inst_obj.transform.localScale.z);

                        // The coin starts 1 above the block's starting point and animblock raises
                        // it with the block. A DeadGame value other than 0 or 1 spawns no coin.
                        if (randcoin == 3 || randcoin == 1 || randcoin == 7 || randcoin == 10)
                        {

                            if (PlayerPrefs.GetInt("DeadGame") == 0)
                            {
                                newcoin = Instantiate(coin, new Vector3(inst_obj.transform.position.x, inst_obj.transform.position.y + 1f, inst_obj.transform.position.z), Quaternion.identity);
                            }
                            else if (PlayerPrefs.GetInt("DeadGame") == 1)
                            {
                                newcoin = Instantiate(coinx2, new Vector3(inst_obj.transform.position.x, inst_obj.transform.position.y + 1f, inst_obj.transform.position.z), Quaternion.identity);
                            }
                        }

                        // Zone bounds for the next landing. For example, spawn x 5 and width 1.2
                        // give test 4.4, test3 5.6, test5 5 and test2 0.3.
                        test = spawnPosition.x - specblock.transform.localScale.x / 2;
                        test3 = spawnPosition.x + specblock.transform.localScale.x / 2;
                        test5 = spawnPosition.x;
                        test2 = specblock.transform.localScale.x / 4;

                    }
                    else if (b > a && Grounded())
                    {
                        Vector3 spawnPosition = new Vector3();

                        spawnPosition.x = player.transform.position.x;
                        // The z offset is 1.6 to 3 units, a shorter range than the 3.5 used on x.
                        spawnPosition.z = UnityEngine.Random.Range(player.transform.position.z + 1.6f, player.transform.position.z + 3);

                        spawnz = spawnPosition.z;
                        if (failmenu.activeSelf == false)
                        {
                            // On this axis coins come with randcoin 1, 7 or 9. Without a coin the
                            // block starts 7 to one side on x, with b's parity choosing the side.
                            if (b % 2 == 0 && randcoin != 10 && randcoin != 7 && randcoin != 9 && randcoin != 1)
                            {
                                inst_obj = Instantiate(blocks[spawn], new Vector3(spawnPosition.x + 7, -7, spawnPosition.z), Quaternion.identity);
                            }
                            else if (b % 2 != 0 && randcoin != 10 && randcoin != 7 && randcoin != 9 && randcoin != 1)
                            {
                                inst_obj = Instantiate(blocks[spawn], new Vector3(spawnPosition.x - 7, -7, spawnPosition.z), Quaternion.identity);
                            }
                            else if (randcoin == 10 || randcoin == 7 || randcoin == 9 || randcoin == 1)
                            {
                                inst_obj = Instantiate(blocks[spawn], new Vector3(spawnPosition.x, -7, spawnPosition.z), Quaternion.identity);
                            }
                        }

                        // Same shrink by c as on the x axis.
                        inst_obj.transform.localScale = new Vector3(blocks[spawn].transform.localScale.x + c,
                           blocks[spawn].transform.localScale.y,
                          blocks[spawn].transform.localScale.z + c);

                        // specblock again mirrors the block's final spot and footprint, here read
                        // for the z zones.
                        specblock.transform.position = new Vector3(spawnPosition.x, 0.05f, spawnPosition.z);
                        specblock.transform.localScale = new Vector3(inst_obj.transform.localScale.x,
                                specblock.transform.localScale.y,
                                inst_obj.transform.localScale.z);

                        // Same coin choice from DeadGame as on the x axis.
                        if (randcoin == 10 || randcoin == 1 || randcoin == 7 || randcoin == 9)
                        {
                            if (PlayerPrefs.GetInt("DeadGame") == 0)
                            {
                                newcoin = Instantiate(coin, new Vector3(inst_obj.transform.position.x, inst_obj.transform.position.y + 1f, inst_obj.transform.position.z), Quaternion.identity);
                            }
                            else if (PlayerPrefs.GetInt("DeadGame") == 1)
                            {
                                newcoin = Instantiate(coinx2, new Vector3(inst_obj.transform.position.x, inst_obj.transform.position.y + 1f, inst_obj.transform.position.z), Quaternion.identity);
                            }
                        }
                        // The same zone formulas along z, taken from specblock's z scale.
                        etest = spawnPosition.z - specblock.transform.localScale.z / 2;
                        etest3 = spawnPosition.z + specblock.transform.localScale.z / 2;
                        etest5 = spawnPosition.z;
                        etest2 = specblock.transform.localScale.z / 4;

                    }
                }
            }
        }
    }

    /// <summary>
    /// Update starts a copy of this every frame while Already is true. Each copy makes one Lerp
    /// step, waits 0.5 s and then may snap the block. The movement therefore comes from the
    /// overlapping copies, one step per frame, until the first copy clears Already; at 100 fps that
    /// is about 50 steps.
    /// </summary>
    IEnumerator animblock()
    {
         // Uses the axis rolled in OnTriggerEnter, which is also the axis the current inst_obj was
         // spawned on.
         if (a > b || a == b)
        {
            // Exact float equality is rarely reached by Lerp, so steps continue until Already is
            // cleared and the snap below fixes the position.
            if (inst_obj.transform.position.z != player.transform.position.z || inst_obj.transform.position.y != 0)
            {
                // The factor is speed*2*deltaTime; for example, speed 5 at deltaTime 0.01 gives
                // 0.1, so each step covers 10% of the remaining gap. Vector3.Lerp clamps the
                // factor to 1.
                inst_obj.transform.position = Vector3.Lerp(inst_obj.transform.position, new Vector3(inst_obj.transform.position.x, 0, player.transform.position.z), (speed * 2) * Time.deltaTime);
                if (randcoin == 3 || randcoin == 7 || randcoin == 10 || randcoin == 1)
                {
                    if (newcoin != null)
                    {
                        // The coin aims 1 above the block's current y, so it rises along with it
                        // and moves faster, at speed*3.
                        newcoin.transform.position = Vector3.Lerp(newcoin.transform.position, new Vector3(newcoin.transform.position.x, inst_obj.transform.position.y + 1, player.transform.position.z), (speed * 3) * Time.deltaTime);
                    }
                }
            }
            yield return new WaitForSeconds(0.5f);
            // The first copy to get here stops Update from starting more; copies still waiting go
            // on to their own snaps.
            Already = false;
            
                // Snaps only when both y and z are still off target. If z already matches, a block
                // below y 0 is left where it is.
                if (inst_obj.transform.position.y != 0)
                {
                    if (inst_obj.transform.position.z != player.transform.position.z)
                    {
                        inst_obj.transform.position = new Vector3(inst_obj.transform.position.x, 0, player.transform.position.z);
                    }
                 }

            
            
          yield return null;
          
        }
        else if (b > a)
        {
            // The same slide for blocks spawned along z: the target is the player's x at y 0, and
            // the coin aims 1 above the block.
            if (inst_obj.transform.position.x != player.transform.position.x || inst_obj.transform.position.y != 0)
            {
                inst_obj.transform.position = Vector3.Lerp(inst_obj.transform.position, new Vector3(player.transform.position.x, 0, inst_obj.transform.position.z), (speed * 2) * Time.deltaTime);
                if (randcoin == 10 || randcoin == 7 || randcoin == 9 || randcoin == 1)
                {
                    if (newcoin != null)
                    {
                        newcoin.transform.position = Vector3.Lerp(newcoin.transform.position, new Vector3(player.transform.position.x, inst_obj.transform.position.y + 1, newcoin.transform.position.z), (speed * 3) * Time.deltaTime);
                    }
                }
            }
            yield return new WaitForSeconds(0.5f);
            // Clears the flag the same way as the x branch.
            Already = false;
            
                // Snaps only when both y and x are still off target.
                if (inst_obj.transform.position.y != 0)
                {
                    if (inst_obj.transform.position.x != player.transform.position.x)
                    {
                        inst_obj.transform.position = new Vector3(player.transform.position.x, 0, inst_obj.transform.position.z);
                    }
                }

            
            yield return null;
          
        }
    }

    /// <summary>
    /// Spins the player around y while it is above 1.3 and sets it upright again between 1.1 and
    /// 1.3; at or below 1.1 the rotation is left as it is. The spin is 30 degrees per frame and is
    /// not scaled by deltaTime, so at 100 fps it is 3000 degrees per second.
    /// </summary>
    void Update()
    {
        if (player.transform.position.y > 1.3f)
            player.transform.Rotate(Vector3.up * 30);
        else if (player.transform.position.y > 1.1f)
            if (player.transform.position.y <= 1.3f)
                player.transform.rotation = Quaternion.identity;

        // Starts a new copy of animblock every frame for as long as Already stays true.
        if (Already)StartCoroutine("animblock");
        
    }
}
