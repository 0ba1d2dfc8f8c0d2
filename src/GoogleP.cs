/*
 * Keeps a single persistent instance across scenes. It signs the player into Google Play Games and
 * shows a top banner ad unless stored key s0 is nonzero, which IAPManager sets when ads are
 * removed.
 */
using GooglePlayGames;
using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleP : MonoBehaviour
{
    public string mAdmobAppId;
    public string mAdmobBannerId;

    public static GoogleP Instance { get; set; }

    private BannerView bannerView;

    private void Awake()
    {
        // The object survives scene loads. Any extra copy created when its scene loads again is
        // destroyed, which leaves the first instance in Instance.
        DontDestroyOnLoad(this);
        //Экземпляр игровых менеджеров
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    // Use this for initialization
    private void Start()
    {
        //Активируем Google Play Games и включаем отладочный вывод
        PlayGamesPlatform.Activate();
        PlayGamesPlatform.DebugLogEnabled = true;

        //Логинимся 
        Social.localUser.Authenticate((bool success) => { });

        if (PlayerPrefs.GetInt("s0") == 0)
        {
            MobileAds.Initialize(mAdmobAppId);

            //Создаем банер
            bannerView = new BannerView(mAdmobBannerId, AdSize.Banner, AdPosition.Top);
			
			//Создаем реквест
            AdRequest adRequest = new AdRequest.Builder().Build();
            //Загружаем банер
            bannerView.LoadAd(adRequest);
            //Показываем
            showBannerAd();
        }
    }

    public void showBannerAd()
    {
        this.bannerView.Show();
    }

    public void hideBannerAd()
    {
        // The banner is created only when ads were enabled at start, so it may be null here.
        if (this.bannerView != null)
            this.bannerView.Hide();
    }
}
