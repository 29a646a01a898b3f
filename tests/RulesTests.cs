/*
 * Most tests call GamePoorManager through Harness.Pool after Start, so each begins from fresh
 * saved data; the rest drive scenes with Do. The number test needs no Start because
 * GetNumberToString is called statically.
 */
using System;
using com.unity3d.player;
using UnityEngine;
using Xunit;
using static Harness;

// The rules the jobs rest on: number display, paying, prices, the stuck player, interstitials,
// offline coins, the car pool's snap, the ad messages and the UGUI registry.
public class RulesTests
{
    /// <summary>
    /// 1550 shows 1.5K, not 1.6K, so the extra digit is not rounded up. 999 stays plain, and
    /// 1500000000 still fits in an int.
    /// </summary>
    [Theory]
    [InlineData(999, "999")]
    [InlineData(1000, "1K")]
    [InlineData(1550, "1.5K")]
    [InlineData(2500000, "2.5M")]
    [InlineData(1500000000, "1.5B")]
    public void NumbersAboveAThousandShortenToOneDecimal(int number, string shown)
    {
        Assert.Equal(shown, GamePoorManager.GetNumberToString(number));
    }

    [Fact]
    public void PayingAtThePriceExactlyWorksAndEachUpgradeDoublesItsPrice()
    {
        Start("main", () => PlayerPrefs.SetInt("playerCoinNumber", 3));
        Do("wait 0.1");
        // Paying works at exactly the balance and fails one coin above it.
        Assert.True(Pool.CouldPay(3));
        Assert.False(Pool.CouldPay(4));
        // Two paid speed-ups cost 1 and then 2, spending all 3 coins and leaving a price of 4. An
        // unpaid DamageUp still doubles its price from 1 to 2.
        Pool.SpeedUp(true);
        Pool.SpeedUp(true);
        Assert.Equal(0, Pool.PlayerCoinNumber);
        Assert.Equal(4, Pool.SpeedUpCoser);
        Pool.DamageUp(false);
        Assert.Equal(2, Pool.DamageUpCoser);
        Assert.Equal(0, Pool.PlayerCoinNumber);
        // After a reload the price stays 4 and speed reads 5: the default 3 plus two.
        Do("scene main");
        Assert.Equal(4, Pool.SpeedUpCoser);
        Assert.Equal(5, Pool.BulletNumberPerSecond);
    }

    [Fact]
    public void TwoDeathsOnALevelOfferTheAdUpgradeUntilCleared()
    {
        Start("main", () => PlayerPrefs.SetInt("curreltLvDieNumber", 1));
        // One death is not enough; two are. ClearStillLevel hides the offer again and saves 0.
        Assert.False(Pool.CanShowAdUpgradebtn());
        Pool.CurreltLvDieNumber = 2;
        Assert.True(Pool.CanShowAdUpgradebtn());
        Pool.ClearStillLevel();
        Assert.False(Pool.CanShowAdUpgradebtn());
        Assert.Equal(0, PlayerPrefs.GetInt("curreltLvDieNumber"));
    }

    [Fact]
    public void InterstitialsShowEveryOtherGame()
    {
        Start("main");
        // False at the start, true after one game, false again after two.
        Assert.False(Pool.CanShowInstitialAd());
        Pool.AddTotalLevel();
        Assert.True(Pool.CanShowInstitialAd());
        Pool.AddTotalLevel();
        Assert.False(Pool.CanShowInstitialAd());
    }

    [Fact]
    public void OfflineCoinsAreWholeMinutesAwayTimesTheOfflineDegree()
    {
        Start("main", () =>
        {
            PlayerPrefs.SetString("saveTime", DateTime.Now.AddMinutes(-10.5).Ticks.ToString());
            PlayerPrefs.SetFloat("offLineCoinGainDegreen", 1.5f);
        });
        // 10.5 minutes away counts 10 whole minutes, times 1.5 = 15. With saveTime deleted the
        // result is 0.
        Assert.Equal(15, Pool.GetOffLineCoin());
        PlayerPrefs.DeleteKey("saveTime");
        Assert.Equal(0, Pool.GetOffLineCoin());
    }

    [Fact]
    public void CarPoolSnapsToTheNearestCar()
    {
        Start("main");
        // A -140 drag is under half of the 300 spacing, so the view snaps back to the owned car at
        // 0 and Ok shows. A further -160 passes the midpoint and snaps to the unowned car at -300,
        // where Buy shows.
        Do("wait 0.1", "tap Button-Car", "drag Scroll View -140", "wait 1");
        Assert.Equal(0, Find("Scroll View").transform.localPosition.x, 1);
        Assert.True(Active("Panel-CarPool/Button-Ok"));
        Do("drag Scroll View -160", "wait 1");
        Assert.Equal(-300, Find("Scroll View").transform.localPosition.x, 1);
        Assert.True(Active("Panel-CarPool/Button-Buy"));
    }

    [Fact]
    public void AdMessagesThatAreEmptyOrForAnotherPlacementChangeNothing()
    {
        Start("main", () => PlayerPrefs.SetInt("playerCoinNumber", 5));
        Do("wait 0.1");
        int errors = Engine.exceptionCount;
        // Both panels are opened so that something is waiting for a reward. Empty messages and
        // messages for another placement must then change nothing and throw nothing.
        Get<OffLineCoinShowPanel>("Panel-OffLineCoin").ShowPanel(7);
        Get<DiePanelContro>("Panel-Die").ShowDiePanel();
        foreach (string message in new[] { "", "reward,REWARD_OTHER" })
        {
            UnityPlayer.UnitySendMessage("AndroidCallHelper", "OnRewardAdFinished", message);
            UnityPlayer.UnitySendMessage("AndroidCallHelper", "OnRewardAdClosed", message);
        }
        Assert.Equal(errors, Engine.exceptionCount);
        Assert.Equal(5, Pool.PlayerCoinNumber);
        Assert.Equal(3, Pool.BulletNumberPerSecond);
        Assert.Equal(0, Battle.RevivalTime);
    }

    [Fact]
    public void UguiRegistryFindsWidgetsByPanelAndOrdersThem()
    {
        Start("examples");
        Do("wait 0.1");
        UpgradeCtr panel = Get<UpgradeCtr>("Panel-Upgrade");
        // The button starts at order 2. Moving it to the top gives 0 and to the bottom gives 5.
        Assert.Equal(2, panel.GetOrder("Button_DamageUp_N"));
        panel.SetTopestOrder("Button_DamageUp_N");
        Assert.Equal(0, panel.GetOrder("Button_DamageUp_N"));
        panel.SetLowstOrder("Button_DamageUp_N");
        Assert.Equal(5, panel.GetOrder("Button_DamageUp_N"));
        Assert.Null(panel.GetWidgetObject("Button_Missing_N"));
        // After the panel is destroyed and a frame passes, UIManager no longer returns its
        // widgets.
        UnityEngine.Object.Destroy(panel.gameObject);
        Do("wait 0.1");
        Assert.Null(UIManager.instance.GetWidgetObj("Panel-Upgrade", "Image_BG_N"));
    }
}
