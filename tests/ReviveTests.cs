using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>Job 7: death, the revive offer and the rewarded video, through the ads stand-ins.</summary>
public class ReviveTests : GameTest
{
    static Level Falling(bool adAvailable = true)
    {
        var level = Level.Build();
        RewardBasedVideoAd.Instance.available = adAvailable;
        Engine.Frame();
        Input.Tap();
        Engine.Run(0.3f);
        return level;
    }

    [Fact]
    public void AWatchedAdPutsTheCatBackAtTheStartOnce()
    {
        var level = Falling();
        level.Touch(level.deathZone);
        Assert.True(level.loseAdsPanel.activeSelf);
        Assert.False(level.gamePanel.activeSelf);
        Assert.Contains("death plays", Printed);

        // A fully watched ad puts the cat back at (0, 10) with gravity 0, waiting for a tap, and
        // restores the game panel.
        level.manager.SecondChance();
        Engine.Run(3.5f);
        Assert.Equal(new Vector3(0, 10), level.cat.transform.position);
        Assert.Equal(0, level.cat.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(level.gamePanel.activeSelf);
        Assert.False(level.loseAdsPanel.activeSelf || level.losePanel.activeSelf);

        Input.Tap();
        Engine.Run(0.3f);
        Assert.True(level.cat.transform.position.y < 10);
        // The offer is made only once, so a second death goes straight to the lose panel.
        level.Touch(level.deathZone);
        Assert.True(level.losePanel.activeSelf);
        Assert.False(level.loseAdsPanel.activeSelf);
    }

    [Fact]
    public void ARestartedLevelGetsEachAdEventOnce()
    {
        // Two levels share one ad object, yet the closed event is handled only once.
        Falling();
        var level = Falling();
        level.Touch(level.deathZone);
        level.manager.SecondChance();
        Engine.Run(0.1f);
        Assert.Equal(1, Count("Event is closed occured"));
    }

    [Fact]
    public void DeathOfflineOrAnOfferNotTakenEndsInTheLosePanel()
    {
        var level = Falling();
        // Offline, a death skips the offer, and the lose panel shows the score of 30.
        Application.internetReachability = NetworkReachability.NotReachable;
        level.manager.score = 30;
        level.Touch(level.deathZone);
        Assert.True(level.losePanel.activeSelf);
        Assert.False(level.loseAdsPanel.activeSelf);
        Assert.Equal("30", level.losePanel.transform.Find("Score").GetComponent<UnityEngine.UI.Text>().text);

        level = Falling();
        level.Touch(level.deathZone);
        // An offer that is not taken becomes the lose panel between 2.9 and 3.1 s after death.
        Engine.Run(2.9f);
        Assert.False(level.losePanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(level.losePanel.activeSelf);
        Assert.False(level.loseAdsPanel.activeSelf);
    }

    [Fact]
    public void AnAdClosedEarlyShowsTheLosePanel()
    {
        var level = Falling();
        // An ad closed before its end gives no revive, so the cat stays where it died.
        RewardBasedVideoAd.Instance.watchedToEnd = false;
        level.Touch(level.deathZone);
        level.manager.SecondChance();
        Engine.Run(0.1f);
        Assert.True(level.losePanel.activeSelf);
        Assert.NotEqual(new Vector3(0, 10), level.cat.transform.position);
    }

    [Fact]
    public void TheAdIsRetriedTenTimesAndAMissingConnectionIsTold()
    {
        var level = Falling(adAvailable: false);
        level.Touch(level.deathZone);
        level.manager.SecondChance();
        // An ad that is not ready is retried, and the no-internet message appears between 11 and
        // 11.5 s.
        Engine.Run(11);
        Assert.False(level.noInternet.activeSelf);
        Engine.Run(0.5f);
        Assert.True(level.noInternet.activeSelf);
        Assert.Equal("Reward video ad is not ready yet", level.message.text);

        level = Falling(adAvailable: false);
        level.Touch(level.deathZone);
        level.manager.SecondChance();
        Engine.Run(5);
        // An ad that becomes ready at 5 s brings the cat back by 6.5 s.
        RewardBasedVideoAd.Instance.available = true;
        Engine.Run(1.5f);
        Assert.Equal(new Vector3(0, 10), level.cat.transform.position);

        level = Falling();
        level.Touch(level.deathZone);
        // Offline when the offer is taken, the no-internet message shows at once with its own
        // text.
        Application.internetReachability = NetworkReachability.NotReachable;
        level.manager.SecondChance();
        Engine.Run(0.1f);
        Assert.True(level.noInternet.activeSelf);
        Assert.Equal("No InterNet Connection please try again", level.message.text);
    }
}
