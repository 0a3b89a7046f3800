/*
 * Wraps Unity Ads, Google Mobile Ads interstitials, Chartboost, the Social leaderboard and local
 * Android notifications behind one persistent singleton. Start initializes Unity Ads, loads a
 * Google interstitial and caches a Chartboost interstitial, so the Show methods have something
 * ready. MainMenu calls these methods from its buttons. The result of a rewarded video is not
 * returned to the caller; it is stored in the static reviveVideoWatched flag, which MainMenu polls
 * every frame.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using Assets.SimpleAndroidNotifications;
using System;

public class AdManager : MonoBehaviour
{
    public string BannerID, InterstialID, UnityAdID, LB_ID;
    public int Score;

    /// <summary>
    /// The first AdManager to wake claims this slot, and any later copy, such as one from a
    /// reloaded scene, destroys its own GameObject, so one instance carries ad state across scenes.
    /// </summary>
    static AdManager _instance;

    void Awake()
    {
        if (!_instance)
            _instance = this;

        else
            Destroy(this.gameObject);

        DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {

        // The second argument turns on Unity Ads test mode.
        Advertisement.Initialize(UnityAdID, true);

        RequestInterstitial();

        Chartboost.cacheInterstitial(CBLocation.Default);

    }

    public void getMoreGames()
    {
        Chartboost.showMoreApps(CBLocation.Default);
        Debug.LogError("MoreClicked");
        GameData.setMoreGamesStatus();
        // Needs a MainMenu in the current scene, because the result of FindObjectOfType is used
        // without a check.
        FindObjectOfType<MainMenu>().moreGamesPointer.SetActive(false);
    }

    InterstitialAd interstitial;


    private void RequestInterstitial()
    {
        AdRequest request = new AdRequest.Builder().Build();
        // Each call builds a new InterstitialAd and replaces the field, so only the latest request
        // can be shown.
        interstitial = new InterstitialAd(InterstialID);
        interstitial.LoadAd(request);

    }
    public void ShowInterstial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // Starts loading the next interstitial right after showing one, so a later call can
            // find one loaded; if none was loaded, nothing is shown and nothing is requested.
            RequestInterstitial();
        }
    }

    public void BtnScore()
    {
        Score++;
        // Score starts at its Inspector value and is not saved here, so reported scores restart
        // with each run.
        Social.ReportScore(Score, LB_ID, (bool success) =>
        {
        });
    }


    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }
    public void ShowChartboost()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public void ShowUnityAds()
    {
        StartCoroutine(ShowAdWhenReady());
    }

    public void SendNotification(int Timing)
    {
        // Timing is a delay in seconds; for example, 3600 shows the notification one hour later.
        NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(Timing), "Multi Level Car Parking", "Come back! Your energy is full", new Color(0, 0.6f, 1), NotificationIcon.Bell);
    }

    /// <summary>
    /// Static so MainMenu can poll it without a reference. It becomes true once the rewarded video
    /// has been watched to the end, and false when no rewarded video is ready.
    /// </summary>
    public static bool reviveVideoWatched = false;
    public void ShowUnityRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };

            Advertisement.Show("rewardedVideo", options);
            Debug.LogError("ShowRewardedAd");
        }
        else
        {
            // With no video ready, no ad is shown and HandleShowResult never runs, so the flag
            // stays false.
            reviveVideoWatched = false;
        }
    }

    /// <summary>
    /// Logs the outcome; only a video watched to the end counts as watched.
    /// </summary>
    private static void HandleShowResult(ShowResult result)
    {
        // Skipped and Failed leave reviveVideoWatched as it was.
        switch (result)
        {
            case ShowResult.Finished:
                reviveVideoWatched = true;
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Checks once per frame until the default placement is ready, with no timeout, then shows it.
    /// </summary>
    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.IsReady())
            yield return null;

        Advertisement.Show();
    }

}
