/*
 * Sets up the menu scene on Awake: it signs in to Google Play Games, initialises Appodeal
 * interstitials and rewarded videos, sets the localised shop texts and the frame cap, and leaves
 * only the menu canvas showing. The Buy methods forward to PurchaseManager. A finished rewarded
 * video adds 10 coins.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.UI;


public class GameManager : MonoBehaviour, IRewardedVideoAdListener  
{

    public GameObject shop;
    public GameObject gamecanvas;
    public GameObject menucanvas;
    public GameObject failmenu;
    public Text NoMoney;
    public Text NoMoney2;
    public Text ToCont;

    public void onRewardedVideoExpired()
    {
    }

    public void onRewardedVideoLoaded(bool loaded)
    {
        print("Video loaded");
    }
    public void onRewardedVideoFailedToLoad()
    {
        print("Video failed");
    }
    public void onRewardedVideoShown()
    {
        print("Video shown");
    }
    public void onRewardedVideoClosed(bool finished)
    {
        print("Video closed");
    }
    public void onRewardedVideoFinished(double amount, string name)
    {
        // A missing "Coins" key reads as 0, so the first reward stores 10.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 10);
    }



    /// <summary>
    /// Passed to Appodeal.initialize as the application key.
    /// </summary>
    private const string APP_KEY = "YOUR_APPODEAL_APP_KEY";


    void SkipAds()
    {
        // Выключает показывание объявлений от определенной рекламной сети.
        Appodeal.disableNetwork("inmobi");
    }

    void InitAds()
    {
        Appodeal.disableLocationPermissionCheck();
        // Interstitials and rewarded videos; the rewarded callbacks are registered straight after.
        Appodeal.initialize(APP_KEY, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
        Appodeal.setRewardedVideoCallbacks(this);
    }
    public void Buy100()
    {
        //Начинаем процесс покупки продукта (100 монет)
        PurchaseManager.Instance.Buy100();
    }
    public void Buy250()
    {
        //Начинаем процесс покупки продукта (250 монет)
        PurchaseManager.Instance.Buy250();
    }
    public void Buy500()
    {
        //Начинаем процесс покупки продукта (500 монет)
        PurchaseManager.Instance.Buy500();
    }
    public void Buynoads() {
        //Начинаем процесс покупки продукта (No Ads)
        PurchaseManager.Instance.Buynoads();
    }


    static System.Action<bool> nz;

    public void Awake()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        // Only logs the result; play continues whether sign-in succeeds or fails.
        Social.localUser.Authenticate((bool success) =>{
            if (success){
                Debug.Log("Aut");
            }else{
                Debug.Log("Fail");
            }
        });
        // SkipAds runs first, so the network is already disabled when initialize is called.
        SkipAds();
        InitAds();

        if (Application.systemLanguage == SystemLanguage.Russian) {
            NoMoney.text = "Недостаточно денег !";
            NoMoney2.text = "Недостаточно денег !";
            ToCont.text = "Для продолжения";
        } else if ( Application.systemLanguage != SystemLanguage.Russian) {
            NoMoney.text = "Not enough money!";
            NoMoney2.text = "Not enough money!";
            ToCont.text = "To Continue";
        }
        //Загрузка текстур
        GameObject.Find("specblock").GetComponent<GameCreator>().Textures();
        //Установка фиксированного фпс
        Application.targetFrameRate = 100;
        
        //Задаем активные окна в меню
        failmenu.SetActive(false);
        // GameCreator.Nastarte enables FailMenu and CameraControl again about 0.4 s into its
        // sequence.
        GameObject.Find("Canvas").GetComponent<FailMenu>().enabled = false;
        GameObject.Find("Main Camera").GetComponent<CameraControl>().enabled = false;
        shop.SetActive(false);
        gamecanvas.SetActive(false);
        menucanvas.SetActive(true);
    }
}
