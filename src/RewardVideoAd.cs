/*
 * Wraps the Google Mobile Ads rewarded video used for revives. Start stores itself as instance,
 * subscribes to the reward, close and open events, requests an ad and finds the loading and
 * no-internet panels. GooglShowRewardBasedVideo checks connectivity, then shows a loaded ad or
 * retries through VideoRequest. Results reach other scripts as flags: Rewarded makes Cat respawn,
 * Closed makes Cat show the lose panel, and Revivie makes DeathZone skip the ad offer.
 */
using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RewardVideoAd : MonoBehaviour
{
    public static RewardVideoAd instance;
    [HideInInspector]
    public string GoogleRewardBasedVideoID;
    RewardBasedVideoAd rewardBasedVideo;
    public static bool Rewarded;
    [HideInInspector]
    public bool Revivie;
    [HideInInspector]
    public bool Closed;
    GameObject LoadingPanel,NoInternetConnection;
    int rewardAmount =0, VideoCount=0;

    void Start()
    {
        instance = this;
        Revivie = false;
        

        GoogleRewardBasedVideoID = "YOUR_REWARDED_AD_UNIT_ID";


        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;

        GooglRequestRewardBasedVideo();
        LoadingPanel= GameObject.Find("Level Esentials").transform.Find("HUD Game").transform.Find("LoadingPanel").gameObject;
        NoInternetConnection= GameObject.Find("Level Esentials").transform.Find("HUD Game").transform.Find("NoInternetConnection").gameObject;
    }
    // The ad object outlives the scene, so a destroyed level lets go of its handlers.
    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed -= HandleRewardBasedVideoClosed;
        RewardBasedVideoAd.Instance.OnAdOpening -= HandleRewardBasedVideoOpened;
    }
    AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().AddKeyword("game").Build();
    }

    void GooglRequestRewardBasedVideo()
    {
        // Uses the stored unit id, so Start sets the id before the first call.
        rewardBasedVideo.LoadAd(CreateAdRequest(), GoogleRewardBasedVideoID);
    }

    public void GooglShowRewardBasedVideo(int reward)
    {
        rewardAmount = reward;
        StartCoroutine(checkInternetConnection());
    }
    IEnumerator checkInternetConnection()
    {
        print("Loading Panel is ...................." + LoadingPanel);
        using WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            LoadingPanel.gameObject.SetActive(false);
            NoInternetConnection.gameObject.SetActive(true);
            NoInternetConnection.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "No InterNet Connection please try again";
            print("No intnet connection....................");
        }
        else
        {
            // A preloaded ad is shown at once; otherwise loading is retried.
            if (rewardBasedVideo.IsLoaded())
            {
                LoadingPanel.gameObject.SetActive(false);
                rewardBasedVideo.Show();
                print("Start Reward video load...........................>>>>>>>>>>>>>>>");
            }
            else
            {
                StartCoroutine(VideoRequest());
            }
        }
    }
    IEnumerator VideoRequest()
    {
        rewardBasedVideo.LoadAd(CreateAdRequest(), GoogleRewardBasedVideoID);
        yield return new WaitForSeconds(1);
        // Yielding a bool only waits one frame; the check below decides.
        yield return rewardBasedVideo.IsLoaded();
        if (rewardBasedVideo.IsLoaded())
        {
            LoadingPanel.SetActive(false);
            print("Reward video is loded...............");
            rewardBasedVideo.Show();
            VideoCount = 0;
        }
        else
        {
            // Retries while VideoCount is below 10, so up to 11 loads about a second apart, then
            // shows the not-ready message; VideoCount is reset either way.
            if (VideoCount < 10)
            {
                VideoCount++;
                StartCoroutine(VideoRequest());
            }
            else
            {
                VideoCount = 0;
                LoadingPanel.gameObject.SetActive(false);
                NoInternetConnection.gameObject.SetActive(true);
                NoInternetConnection.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Reward video ad is not ready yet";
                print("Reward video ad is not ready yet.................................");
            }
            
        }
    }
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {        
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        print("Event is closed occured................................." );
        // A new ad is requested after every close so the next revive can have one ready.
        GooglRequestRewardBasedVideo();
        // Closed is raised only when no reward is flagged; Cat clears Rewarded after it respawns.
        if (!Rewarded)
        {
            Closed = true;
        }
        // Set on every close and reset only in Start, so it lasts until the scene reloads.
        Revivie = true;
    }
    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("Event is Open occured..............................");
    }
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        print("Eveni is Reawrd occured...................................");
        // Cat polls this in Update and clears it after respawning.
        Rewarded = true;
    } 
}
