/*
 * Checks how AdPositioning answers level loads: when the interstitial is asked for, when the web
 * ad object turns on, and how a reload too soon, no network, and levels 0 and 21 change that.
 */
using UnityEngine;
using Xunit;

public class AdPositioningTests : EngineTest
{
    readonly GameObject webAd = new("WebAd");
    readonly GameObject ads = new("Ads");
    readonly AdPositioning adPositioning;

    /// <summary>
    /// lastLevel and the network state are static, so each test sets them again; otherwise an
    /// earlier test's last load would carry over.
    /// </summary>
    public AdPositioningTests()
    {
        webAd.SetActive(false);
        adPositioning = ads.AddComponent<AdPositioning>();
        adPositioning.WebAd = webAd;
        AdPositioning.lastLevel = -1;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    /// <summary>
    /// Moves the clock on, one second by default, drops earlier output, then returns only what the
    /// level-load message wrote.
    /// </summary>
    string Load(int level, float after = 1)
    {
        Time.time += after;
        Take();
        ads.SendMessage("OnLevelWasLoaded", level);
        return Take();
    }

    [Fact]
    public void TwoAdvancesShowWebAdAndInterstitialIsAskedOnlyWhileCountIsZero()
    {
        Assert.Contains("interstitial asked for", Load(1));
        Assert.Contains("interstitial asked for", Load(2));
        Assert.False(webAd.activeSelf);
        Assert.DoesNotContain("interstitial asked for", Load(3));
        Assert.True(webAd.activeSelf);
        Assert.DoesNotContain("interstitial asked for", Load(4));
    }

    [Fact]
    public void ReloadWithinHalfASecondChangesNothing()
    {
        adPositioning.attempts = 1;
        Load(1);
        // Sent 0.1 seconds after the last load, which the test name places inside the half-second
        // window.
        var soon = Load(1, 0.1f);
        Assert.Contains("Too soon!", soon);
        Assert.DoesNotContain("interstitial asked for", soon);
        Assert.False(webAd.activeSelf);
        Load(1);
        Assert.True(webAd.activeSelf);
    }

    [Fact]
    public void NoInterstitialIsAskedWithoutNetwork()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.DoesNotContain("interstitial asked for", Load(1));
    }

    [Fact]
    public void ReturnToBoardCountsOnlyFromAPlayLevel()
    {
        adPositioning.attempts = 1;
        Load(0);
        Load(21);
        Assert.False(webAd.activeSelf);
        Load(5);
        Load(21);
        Assert.True(webAd.activeSelf);
    }
}
