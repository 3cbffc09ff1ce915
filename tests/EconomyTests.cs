/*
 * Tests coin upgrades, the Instagram reward timer, in-app purchases and ad setup, checking the
 * results in PlayerPrefs, UI components and printed log lines. Host.Frame advances game time by
 * the given number of seconds.
 */
using System;
using CompleteProject;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using WellaZo;
using Xunit;

public class EconomyTests : SceneTest
{
    [Fact]
    public void CoinsShowWithPricesAndBuyUpgradesThatMultiplyTheScoreAndUpload()
    {
        SignUp("erin", "pw", 0);
        var coins = Get<CoinsManager>("Coins");
        PlayerPrefs.SetInt("coins", 12000);
        // A frame has to pass before the coin display shows the new PlayerPrefs value.
        Host.Frame(0);
        // The balance and the prices are shortened in different ways: 12000 coins shows "12k" and
        // 7000 shows "7000", while prices of 1000 and 2000 show "1k" and "2k".
        Assert.Equal(("12k", "1k", "5k"), (coins.coins_text.text, coins.need2.text, coins.need3.text));
        // Yellow text and an enabled button mean the coins cover the price.
        Assert.Equal(Color.yellow, coins.um3.GetComponentInChildren<Text>().color);
        Assert.True(coins.um3.GetComponent<Button>().enabled);

        ScoreManager.Instance.Score = 7;
        Printed();
        // Upgrade 3 triples the score, 7 to 21, and saves it as HIGHSCORE. It costs 5000, leaving
        // 7000, and the price doubles to 10000, more than the balance, so the button turns grey
        // and is disabled.
        coins.BtnUm3();
        Host.Frame(0);
        Assert.Equal((21, 21), (ScoreManager.Instance.Score, PlayerPrefs.GetInt("HIGHSCORE")));
        Assert.Equal(("7000", "10k"), (coins.coins_text.text, coins.need3.text));
        Assert.Equal(Color.grey, coins.um3.GetComponentInChildren<Text>().color);
        Assert.False(coins.um3.GetComponent<Button>().enabled);
        Assert.Contains("\"x2\":1000,\"x3\":10000,\"points\":21", Printed());

        // Upgrade 2 doubles 21 to 42, costs 1000, leaving 6000, and doubles its price to 2000.
        coins.BtnUm2();
        Host.Frame(0);
        Assert.Equal((42, 42), (ScoreManager.Instance.Score, PlayerPrefs.GetInt("HIGHSCORE")));
        Assert.Equal(("6000", "2k"), (coins.coins_text.text, coins.need2.text));

        PlayerPrefs.SetInt("coins", 2000000);
        Host.Frame(0);
        Assert.Equal("2M", coins.coins_text.text);
    }

    [Fact]
    public void AnInstagramTimerPaysOnceWhenFullAndRestartsWhenVisited()
    {
        var instagram = Get<Instagram>("Instagram1");
        // After 30 s the bar is half full, so the timer fills in 60 s.
        Host.Frame(30);
        Assert.Equal(0.5, instagram.bar.fillAmount, 1);
        Printed();
        // Visiting before the bar is full opens nothing.
        instagram.GoInstagram();
        Assert.DoesNotContain("OpenURL", Printed());

        // When the bar fills, 100 coins are paid once and both indicators appear; 30 s later
        // nothing more is paid and the indicators are hidden.
        Host.Frame(30);
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        Assert.True(instagram.coldIm.activeSelf && instagram.part100.activeSelf);
        Host.Frame(30);
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        Assert.False(instagram.coldIm.activeSelf || instagram.part100.activeSelf);

        // Visiting when the timer has run out opens the link and restarts the timer: 15 s gives a
        // quarter bar.
        instagram.GoInstagram();
        Assert.Contains("OpenURL https://www.instagram.com/sample_account1/", Printed());
        Host.Frame(15);
        Assert.Equal(0.25, instagram.bar.fillAmount, 2);

        // The start time is stored as text under the timer's name. Moving it back 61 s and
        // reloading fills the bar without paying again.
        PlayerPrefs.SetString("Instagram1", DateTime.Now.AddSeconds(-61).ToString());
        instagram.Load();
        Host.Frame(0);
        Assert.Equal(1, instagram.bar.fillAmount);
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void PurchasesAnswerUnpaidAndOnlyAProcessedPurchasePays()
    {
        var purchaser = Get<Purchaser>("Purchaser");
        Printed();
        // With no working store, both buys are logged as failed, and the restore reports the
        // platform as unsupported.
        purchaser.BuyConsumable();
        purchaser.BuyNonConsumable();
        purchaser.RestorePurchases();
        var printed = Printed();
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'coins898'", printed);
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'noads898'", printed);
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", printed);
        Assert.False(Purchaser.CheckBuyState(Purchaser.kProductIDNonConsumable));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("noads")));

        // Only ProcessPurchase credits a purchase: 5000 coins for the consumable, and noads set to
        // 1 for the other product.
        purchaser.ProcessPurchase(new PurchaseEventArgs(new Product(Purchaser.kProductIDConsumable)));
        purchaser.ProcessPurchase(new PurchaseEventArgs(new Product(Purchaser.kProductIDNonConsumable)));
        Assert.Equal((5000, 1), (PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("noads")));
    }

    [Fact]
    public void AdsInitialiseAndLoadAtStartAndTheBannerShows()
    {
        // Printed has not been called in this test, so the log also holds output from the
        // constructor's start.
        Scenes.Start(api.Url);
        Get<AdsBanner>("Ads").ShowBanner();
        var printed = Printed();
        Assert.Contains("Mobile Ads initialised: YOUR_ADMOB_APP_ID", printed);
        Assert.Contains("Banner loaded: YOUR_ADMOB_BANNER_UNIT_ID", printed);
        Assert.Contains("Banner shown: YOUR_ADMOB_BANNER_UNIT_ID", printed);
        Assert.Contains("Interstitial loaded: YOUR_ADMOB_INTERSTITIAL_UNIT_ID", printed);
        Assert.Contains("Unity Ads initialised: YOUR_UNITY_ADS_GAME_ID", printed);
    }
}
