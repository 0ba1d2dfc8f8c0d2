using GooglePlayGames;
using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleP : MonoBehaviour
{
    public string mAdmobBannerId;

    public static GoogleP Instance { get; set; }

    private BannerView bannerView;

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this);
        //Экземпляр игровых менеджеров
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    private void Start()
    {
        if (PlayerPrefs.GetInt("s0") == 0)
        {
            //Активируем Google Play Games и включаем отладочный вывод
            PlayGamesPlatform.Activate();
            PlayGamesPlatform.DebugLogEnabled = true;

            //Логинимся 
            Social.localUser.Authenticate((bool success) => { });


            MobileAds.Initialize(mAdmobBannerId);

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
        if (this.bannerView != null)
            this.bannerView.Hide();
    }
}
