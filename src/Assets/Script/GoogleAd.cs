/*
 * Runs banner, interstitial and rewarded-video ads from one component that is polled every frame.
 * Other scripts ask for an action by setting public static flags, and Update clears each flag
 * before acting, so one request causes one action. Interstitial and rewarded ads are loaded in
 * Start and loaded again whenever one is closed, so another ad is pending after each one is shown.
 * Callers set AdsNum before asking for a rewarded video, and the reward handler uses it to pick
 * which game outcome to grant.
 */
using UnityEngine;
using UnityEngine.Events;

using GoogleMobileAds.Api;

public class GoogleAds : MonoBehaviour
{
    [SerializeField]
    private string adUnitId_Android = "YOUR_REWARDED_AD_UNIT_ID";

    private InterstitialAd mInterstitialAd;

    public UnityEvent OnRewardedVideoLoaded;
    public UnityEvent OnRewardedBasedVideoFailedToLoad;
    public UnityEvent OnRewardBasedVideoOpened;
    public UnityEvent OnRewardBasedVideoStarted;
    public UnityEvent OnRewardBasedVideoRewarded;
    public UnityEvent OnRewardBasedVideoClosed;
    public UnityEvent OnRewardBasedVideoLeftApplication;

    public static RewardBasedVideoAd mRewardedBasedVideo;
    /// <summary>
    /// This is static so handlers attach only once to the shared RewardBasedVideoAd.Instance, even
    /// when this component is created again. Without it, every new instance would add duplicate
    /// handlers and grant the reward more than once.
    /// </summary>
    private static bool rewardBasedEventHandlersSet;
    private AdRequest m_request;
    /// <summary>
    /// AdListener sets this when an interstitial closes, which tells RequestNewInterstitial to
    /// destroy the old ad before making a new one.
    /// </summary>
    private bool is_Close_mInterstitialAd;


    private BannerView bannerView;
    public static bool googleRewardVideoShow;
    public static bool noAdsChk;
    public static bool bannerShow;
    public static bool bannerHide;
    public static bool InterstitialChk;
    /// <summary>
    /// Selects the reward: 1 adds 5 lives, then requests a stat reset and a save. 2 sets
    /// ActionMgr.restChk, and 3 sets EndMgr.AdsChk. Any other value, including the 0 set in Start,
    /// only raises the event.
    /// </summary>
    public static int AdsNum;

    void Start()
    {
        bannerHide = false;
        InterstitialChk = false;
        RequestNewInterstitial();

        RequestRewardBasedVideo();

        AdsNum = 0;
    }

    void Update()
    {
        // While GM.noAdsChk is true, InterstitialChk is left set, so the request waits and runs on
        // the first frame that ads are allowed.
        if(GM.noAdsChk == false && InterstitialChk == true)
        {
            InterstitialChk = false;
            InterstitialShow();
        }

        if(googleRewardVideoShow == true)
        {
            googleRewardVideoShow = false;

            ShowAds();
        }

        // This is this class's own noAdsChk, not GM.noAdsChk. It only hides the current banner.
        if (noAdsChk == true)
        {
            noAdsChk = false;
            bannerView.Hide();
        }

        if (bannerShow == true)
        {
            bannerShow = false;
            // Each request builds a new BannerView and overwrites the reference held for later
            // Hide calls.
            if(GM.noAdsChk == false) RequestBanner();
        }
        if (bannerHide == true)
        {
            bannerHide = false;
            bannerView.Hide();
        }
    }


    private void RequestNewInterstitial()
    {
        // On the first call the flag is false, so nothing is destroyed yet.
        if (is_Close_mInterstitialAd == true) mInterstitialAd.Destroy();

        this.mInterstitialAd = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        AdRequest request = new AdRequest.Builder().Build();
        this.mInterstitialAd.LoadAd(request);

        // The close handler is attached to each new instance, and that handler starts the next
        // load.
        mInterstitialAd.OnAdClosed += this.AdListener;
        is_Close_mInterstitialAd = false;
    }

    void AdListener(object sender, System.EventArgs args)
    {
        is_Close_mInterstitialAd = true;
        RequestNewInterstitial();
        // This restarts the music that InterstitialShow stopped through SoundMgr.bgmStop.
        SoundMgr.ingameBgmOn = true;
    }

    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);
    }

    private void ShowAds()
    {
        // If no video has loaded, the request is dropped, because Update has already cleared
        // googleRewardVideoShow.
        if (mRewardedBasedVideo.IsLoaded())
        {
            mRewardedBasedVideo.Show();
        }
        else
        {
        }
    }

    private void InterstitialShow()
    {
        if (mInterstitialAd.IsLoaded())
        {
            mInterstitialAd.Show();
            SoundMgr.bgmStop = true;
        }
    }

    private void RequestRewardBasedVideo()
    {
        mRewardedBasedVideo = RewardBasedVideoAd.Instance;
        // One request is built once and reused for every later reload.
        m_request = m_request ?? new AdRequest.Builder().Build();

        if (!rewardBasedEventHandlersSet)
        {
            mRewardedBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            mRewardedBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            mRewardedBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            mRewardedBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            mRewardedBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            mRewardedBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            mRewardedBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

            rewardBasedEventHandlersSet = true;
        }

        mRewardedBasedVideo.LoadAd(m_request, adUnitId_Android);
    }

    private void HandleRewardBasedVideoLoaded(object sender, System.EventArgs e)
    {
        OnRewardedVideoLoaded.Invoke();
        Debug.Log("OnRewardedVideoLoaded()", this);
    }

    private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        OnRewardedBasedVideoFailedToLoad.Invoke();
        Debug.Log("OnRewardedBasedVideoFailedToLoad()", this);
    }

    private void HandleRewardBasedVideoOpened(object sender, System.EventArgs e)
    {
        OnRewardBasedVideoOpened.Invoke();
        Debug.Log("OnRewardBasedVideoOpened()", this);
    }

    private void HandleRewardBasedVideoStarted(object sender, System.EventArgs e)
    {
        OnRewardBasedVideoStarted.Invoke();
        Debug.Log("OnRewardBasedVideoStarted()", this);
    }

    private void HandleRewardBasedVideoClosed(object sender, System.EventArgs e)
    {
        OnRewardBasedVideoClosed.Invoke();
        Debug.Log("OnRewardBasedVideoClosed()", this);
        // Loading again right after close means the next ShowAds call can find a loaded video.
        RequestRewardBasedVideo();
    }

    private void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs e)
    {
        OnRewardBasedVideoLeftApplication.Invoke();
        Debug.Log("OnRewardBasedVideoLeftApplication()", this);
    }

    private void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        OnRewardBasedVideoRewarded.Invoke();

        // With AdsNum = 1 and 3 lives, the player ends with 8 lives and the data is saved.
        if(AdsNum == 1)
        {
            GM.data_Life += 5;
            GamePlayMgr.statResetChk = true;
            DataManager.saveData = true;
        }
        else if (AdsNum == 2)
        {
            ActionMgr.restChk = true;
        }
        else if (AdsNum == 3)
        {
            EndMgr.AdsChk = true;
        }
    }
}
