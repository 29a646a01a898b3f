/*
 * Checks the main screen of scene main before a battle begins, covering offline coins, settings,
 * the best-score crown, the car and theme pools, upgrade tabs and buying, the ad upgrade, the coin
 * panel and the guide panels. Each test seeds PlayerPrefs in Start's callback so the scene reads
 * them as it loads, then taps, drags and waits through Do and checks labels, sprites, positions
 * and GamePoorManager values. Away backdates saveTime to produce offline coins. Hidden reaches
 * inactive objects, which GameObject.Find, and so Find and Active, cannot see.
 */
using System;
using Spine.Unity;
using UnityEngine;
using Xunit;
using static Harness;

// The main screen of scene main, before the battle.
public class MainScreenTests
{
    // The saved time as if the player left the game minutes ago.
    static void Away(double minutes) => PlayerPrefs.SetString("saveTime", DateTime.Now.AddMinutes(-minutes).Ticks.ToString());

    // An object its panel keeps hidden, under UI Root.
    static T Hidden<T>(string path) where T : Component => Find("UI Root").transform.Find(path).GetComponent<T>();

    /// <summary>
    /// Reads the Shake flag on the button's Animator. The upgrade tests expect it set only while
    /// the coins cover the shown price.
    /// </summary>
    static bool Shaking(string button) => Get<Animator>(button).GetBool("Shake");

    [Fact]
    public void OfflineCoinsShowAndAreCollectedOrDoubledByAd()
    {
        // Away 30.5 minutes with an offline degree of 2 shows 60: 30 whole minutes times 2.
        Start("main", () => { Away(30.5); PlayerPrefs.SetFloat("offLineCoinGainDegreen", 2); });
        Do("wait 0.5");
        Assert.Equal("60", Text("Label-OffLineCoin"));
        Assert.Equal(0, Find("Panel-OffLineCoin").transform.position.y, 1);
        // While the panel is up, the Input collider stays off. The double button stays hidden
        // because no reward ad has been asked for.
        Assert.False(Get<BoxCollider2D>("Input").enabled);
        Assert.False(Active("Button-Double"));
        // Collecting adds the 60 coins and empties the offline count. It also turns Input back on
        // and slides the panel down to y -12.
        Do("tap Button-Collection", "wait 0.5");
        Assert.Equal(60, Pool.PlayerCoinNumber);
        Assert.Equal(0, Pool.GetOffLineCoin());
        Assert.True(Get<BoxCollider2D>("Input").enabled);
        Assert.Equal(-12, Find("Panel-OffLineCoin").transform.position.y, 1);

        // Away again, with the double ad asked for once before.
        Away(30.5);
        // The double ad is requested before the reload, so the double button shows when the
        // reloaded scene reads the new saveTime.
        AndroidCallHelper._instance.CallLoadRewardAd("REWARD_OFFLINE_DOUBLE");
        // "scene main" reloads without Start, so the 60 coins collected earlier are kept.
        Do("scene main", "wait 0.5");
        Assert.True(Active("Button-Double"));
        Do("tap Button-Double", "wait 0.5");
        // The double adds twice the 60 offline coins: 60 + 120 = 180.
        Assert.Equal(180, Pool.PlayerCoinNumber);
        Assert.Equal(0, Pool.GetOffLineCoin());
        Assert.False(Active("Button-Double"));
        Assert.True(Get<BoxCollider2D>("Input").enabled);
    }

    [Fact]
    public void SettingShowsVibrationWhoseToggleAndSoundsAreSaved()
    {
        Start("main");
        // Setting shows the vibration button and the back sprite together.
        Do("wait 0.1", "tap Panel-MainUpper/Button-Setting");
        Assert.True(Active("Panel-MainUpper/Button-NoVabreting"));
        Assert.True(Active("Panel-MainUpper/Sprite-Back"));
        // The first tap turns vibration off: it saves 0, switches to the _b sprite and prints
        // nothing. The second tap saves 1 and prints a 50 ms vibration.
        Do("tap Button-NoVabreting");
        Assert.Equal(0, PlayerPrefs.GetInt("useVebrating", 1));
        Assert.Equal("MAIN_ui_wave_b", Get<UISprite>("Button-NoVabreting").spriteName);
        Assert.DoesNotContain("[vibrate]", Log);
        Do("tap Button-NoVabreting");
        Assert.Equal(1, PlayerPrefs.GetInt("useVebrating", 0));
        Assert.Equal("MAIN_ui_wave", Get<UISprite>("Button-NoVabreting").spriteName);
        Assert.Contains("[vibrate] 50 ms", Log);

        // Setting never shows the sound button (nor does anything else here): it is shown as a menu would.
        Hidden<UIButton>("Panel-MainUpper/Button-SoundOff").gameObject.SetActive(true);
        // Turning sound off saves soundOn 0 and swaps the button sprite.
        Do("tap Button-SoundOff");
        Assert.Equal(0, PlayerPrefs.GetInt("soundOn", 1));
        Assert.Equal("MAIN_ui_voice", Get<UISprite>("Button-SoundOff").spriteName);

        // A second tap on Setting hides both again.
        Do("tap Panel-MainUpper/Button-Setting");
        Assert.False(Active("Panel-MainUpper/Button-NoVabreting"));
        Assert.False(Active("Panel-MainUpper/Sprite-Back"));
    }

    [Fact]
    public void CrownHiddenAtNoBestScoreThenShowsItWhenTheBarMovesDown()
    {
        Start("main");
        Do("wait 0.1");
        // With no best score saved, the crown stays hidden.
        Assert.False(Active("Panel-MainUpper/Sprite-Crown"));
        Pool.BestScore = 42; // saved by the lose panel, whose battle then brings the bar back down
        // Moving the bar down is expected to show the crown carrying the stored score once it
        // settles.
        Get<MainUpperUIController>("Panel-MainUpper").MoveDown();
        Do("wait 0.5");
        Assert.Equal("42", Text("Sprite-Crown/Label-BestScore"));
    }

    [Fact]
    public void CarPoolSnapsBuysSelectsAndQuits()
    {
        Start("main", () => PlayerPrefs.SetInt("playerCoinNumber", 100));
        Do("wait 0.1", "tap Panel-MainUpper/Button-Car");
        // Cell 00 is owned and plays set_nor, while cell 02 is not and plays set_shadow. The label
        // counts owned cars out of 10.
        Assert.Equal("set_nor", Get<SkeletonAnimation>("Car-Cell-00").AnimationName);
        Assert.Equal("set_shadow", Get<SkeletonAnimation>("Car-Cell-02").AnimationName);
        Assert.Equal("1/10", Text("Label-CarNumber"));
        // Cars are 300 apart, so a -620 drag snaps to -600, two cars along. That car is unowned,
        // so Ok is hidden and Buy shows a price of 1.
        Do("drag Scroll View -620", "wait 0.5");
        Assert.Equal(-600, Find("Scroll View").transform.localPosition.x, 0);
        Assert.False(Active("Panel-CarPool/Button-Ok"));
        Assert.Equal("1", Text("Button-Buy/Label-Cost"));

        // Buying pays 1 coin, saves carPool2 as owned, doubles carCost to 2, lights the cell and
        // plays its buy effect.
        Do("tap Panel-CarPool/Button-Buy");
        Assert.Equal(99, Pool.PlayerCoinNumber);
        Assert.Equal(1, PlayerPrefs.GetInt("carPool2"));
        Assert.Equal(2, PlayerPrefs.GetInt("carCost"));
        Assert.Equal("set_nor", Get<SkeletonAnimation>("Car-Cell-02").AnimationName);
        Assert.Equal("2/10", Text("Label-CarNumber"));
        Assert.True(Active("Car-Cell-02/Effect-Buy"));
        Assert.Contains("buy_car 2|2", Log);

        // Ok saves carIndex 2, swaps the spawned car from 00 to 02 and closes the pool. Quit also
        // closes it.
        Do("tap Panel-CarPool/Button-Ok", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("carIndex"));
        Assert.True(Active("Car-02(Clone)"));
        Assert.False(Active("Car-00(Clone)"));
        Assert.False(Active("Panel-CarPool"));
        Do("tap Panel-MainUpper/Button-Car", "tap Panel-CarPool/Button-Quit");
        Assert.False(Active("Panel-CarPool"));
    }

    [Fact]
    public void ThemePoolGreysLockedThemesAndAppliesAnUnlockedOne()
    {
        // Themes up to index 2 are unlocked, so Them-02 is white with no lock while Them-03 is
        // grey and locked.
        Start("main", () => PlayerPrefs.SetInt("unLockedThemIndex", 2));
        Do("wait 0.1", "tap Panel-MainUpper/Button-BackThems");
        Assert.Equal(Color.white, Get<UISprite>("Them-02/Sprite-Back").color);
        Assert.False(Active("Them-02/Sprite-Clock"));
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Get<UISprite>("Them-03/Sprite-Back").color);
        Assert.True(Active("Them-03/Sprite-Clock"));
        // Tapping the locked theme leaves the sky on st_sky_01.
        Do("tap Them-03");
        Assert.Equal("st_sky_01", Get<SpriteRenderer>("Sky").sprite.name);
        // Applying Them-02 swaps sky and building to their 02 sprites, saves backThemsIndex 1 and
        // closes the pool.
        Do("tap Them-02");
        Assert.Equal("st_sky_02", Get<SpriteRenderer>("Sky").sprite.name);
        Assert.Equal("st_building_02", Get<SpriteRenderer>("Building").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("backThemsIndex"));
        Assert.False(Active("Panel-ThemePool"));
        Do("tap Panel-MainUpper/Button-BackThems", "tap Panel-ThemePool/Button-Quit");
        Assert.False(Active("Panel-ThemePool"));
    }

    [Fact]
    public void UpgradeTabsReopenTheSavedTabLockHighlightAndMove()
    {
        // One coin, speed 4 and a saved damage tab.
        Start("main", () =>
        {
            PlayerPrefs.SetInt("playerCoinNumber", 1);
            PlayerPrefs.SetInt("bulletNumberPerSecond", 4);
            PlayerPrefs.SetInt("currentPanelType", (int)ECurrentShpwPanel_Type.DamagePanel);
        });
        Do("wait 0.1");
        // The saved tab reopens: its container is shown, Fire is at depth 30, and the background
        // takes the red tab colour.
        Assert.True(Active("Container-DamageUp"));
        Assert.False(Active("Container-SpeedUp"));
        Assert.Equal(30, Get<UITexture>("Button-Fire").depth);
        Assert.Equal(new Color(1, 102 / 255f, 95 / 255f), Get<UISprite>("Panel-BattleUpgrade/Sprite-BottomBg").color);
        // With one coin, Fire is enabled while the two money tabs are not. Speed and Fire carry
        // the highlight material and the online tab keeps tab_03.
        Assert.True(Get<UIButton>("Button-Fire").enabled);
        Assert.False(Get<UIButton>("Button-OnlineMoney").enabled);
        Assert.False(Get<UIButton>("Button-OfflineMoney").enabled);
        Assert.Equal("highlight", Get<UITexture>("Button-Speed").material.name);
        Assert.Equal("highlight", Get<UITexture>("Button-Fire").material.name);
        Assert.Equal("tab_03", Get<UITexture>("Button-OnlineMoney").material.name);

        // Choosing Speed swaps depths to 30 and 2, recolours the background and saves SpeedPanel
        // for the next load.
        Do("tap Panel-BattleUpgrade/Button-Speed");
        Assert.True(Active("Container-SpeedUp"));
        Assert.Equal(30, Get<UITexture>("Button-Speed").depth);
        Assert.Equal(2, Get<UITexture>("Button-Fire").depth);
        Assert.Equal(new Color(95 / 255f, 0xC3 / 255f, 1), Get<UISprite>("Panel-BattleUpgrade/Sprite-BottomBg").color);
        Assert.Equal((int)ECurrentShpwPanel_Type.SpeedPanel, PlayerPrefs.GetInt("currentPanelType"));

        // A touch and release slides the panel down to y -9. MoveIn brings it back up to y -5.
        Do("touch 0 0", "release", "wait 0.5");
        Assert.Equal(-9, Find("Panel-BattleUpgrade").transform.position.y, 1);
        Get<BattleUpgradePanelController>("Panel-BattleUpgrade").MoveIn(); // as the end of a battle would
        Do("wait 0.5");
        Assert.Equal(-5, Find("Panel-BattleUpgrade").transform.position.y, 1);
    }

    // Each upgrade tab: one coin buys one upgrade; the offline coin collected after it is still short of the new price.
    [Theory]
    [InlineData("Button-Speed", "Container-SpeedUp", "Label-FireSpeedNumber", "5RPS", "speedUpCoser")]
    [InlineData("Button-Fire", "Container-DamageUp", "Label-DamageNumber", "20%", "damageUpCoser")]
    [InlineData("Button-OnlineMoney", "Container-OnLineCoinUp", "Label-OnLineCoinGainNumber", "20%", "onLineUpCoser")]
    [InlineData("Button-OfflineMoney", "Container-OffLineCoinUp", "Label-OffLineCoinGainNumber", "10%", "offLineUpCoser")]
    public void BuyingAnUpgradePaysRaisesThePriceAndPlaysTheEffect(string tab, string container, string label, string shown, string priceKey)
    {
        // Away 1.5 minutes gives one whole minute, so collecting later adds a single coin. The
        // seeded speed and degrees make each tab's label after one buy read 5RPS, 20%, 20% or 10%.
        Start("main", () =>
        {
            Away(1.5);
            PlayerPrefs.SetInt("playerCoinNumber", 1);
            PlayerPrefs.SetInt("bulletNumberPerSecond", 4);
            PlayerPrefs.SetFloat("bulletDamage", 1.1f);
            PlayerPrefs.SetFloat("onLineCoinGainDegreen", 1.1f);
        });
        string buy = container + "/Button-UpGrade";
        Do("wait 0.1", "tap Panel-BattleUpgrade/" + tab);
        // One coin covers the first price, so the buy button shakes.
        Assert.True(Shaking(buy));
        // The buy spends the coin, doubles the saved price to 2, plays the upgrade effect on the
        // car and disables the button.
        Do("tap " + buy);
        Assert.Equal(0, Pool.PlayerCoinNumber);
        Assert.Equal(2, PlayerPrefs.GetInt(priceKey));
        Assert.Equal(shown, Text(container + "/" + label));
        Assert.Equal("2", Text(buy + "/Label-Cost"));
        Assert.True(Active("Car-00(Clone)/Effect-Upgrade"));
        Assert.False(Get<UIButton>(buy).enabled);
        Assert.False(Shaking(buy));

        // Collecting brings back one coin, still short of 2, so the button stays disabled and
        // still.
        Do("tap Button-Collection");
        Assert.Equal(1, Pool.PlayerCoinNumber);
        Assert.False(Get<UIButton>(buy).enabled);
        Assert.False(Shaking(buy));
    }

    [Fact]
    public void AdUpgradeAfterTwoLossesGivesTheShownTabsUpgradeFree()
    {
        // Two deaths on the level, speed 4 and a saved damage tab. The reward ad is asked for
        // before the wait.
        Start("main", () =>
        {
            PlayerPrefs.SetInt("curreltLvDieNumber", 2);
            PlayerPrefs.SetInt("bulletNumberPerSecond", 4);
            PlayerPrefs.SetInt("currentPanelType", (int)ECurrentShpwPanel_Type.DamagePanel);
        });
        AndroidCallHelper._instance.CallLoadRewardAd("REWARD_UPGRADE_SPEED");
        Do("wait 0.1");
        // The ad button replaces the paid buy button on the shown tab.
        Assert.True(Active("Container-DamageUp/Button-AdUpdate"));
        Assert.False(Active("Container-DamageUp/Button-UpGrade"));
        // look prints the scene to Log, and exactly one printed line may name Button-AdUpdate.
        Do("look");
        Assert.Single(Log.Split('\n'), line => line.Contains("Button-AdUpdate"));
        // The ad upgrade clears the death count and spends no coins. It raises only damage, to
        // 1.1, and leaves speed at the seeded 4 and both money degrees at 1.
        Do("tap Container-DamageUp/Button-AdUpdate", "wait 0.4");
        Assert.Equal(0, PlayerPrefs.GetInt("curreltLvDieNumber"));
        Assert.Equal(0, Pool.PlayerCoinNumber);
        Assert.Equal(1.1f, Pool.BulletDamage, 3);
        Assert.Equal(4, Pool.BulletNumberPerSecond);
        Assert.Equal(1f, Pool.OnLineCoinGainDegreen, 3);
        Assert.Equal(1f, Pool.OffLineCoinGainDegreen, 3);
        Assert.False(Active("Container-DamageUp/Button-AdUpdate"));
        Assert.True(Active("Container-DamageUp/Button-UpGrade"));
        // At 0.4 s the upgrade effect has not yet appeared; by 0.6 s it has.
        Assert.False(Active("Car-00(Clone)/Effect-Upgrade"));
        Do("wait 0.2");
        Assert.True(Active("Car-00(Clone)/Effect-Upgrade"));
    }

    [Fact]
    public void CoinPanelShortensBumpsAndSlidesOutInBattleUntilTheNextCoin()
    {
        // 990 coins, so a 10-coin pickup crosses 1000.
        Start("main", () => PlayerPrefs.SetInt("playerCoinNumber", 990));
        // The scene's loose coins would land on the car: they go to the pool first, as at their 8 s.
        foreach (char c in "ABCDE") Get<Coin>("Coin-" + c).RecycleThis();
        Do("wait 0.1");
        Assert.Equal("990", Text("Label-Coin"));
        // A touch and release starts play, and 1.9 s later the coin panel sits at local x 5.5.
        Do("touch 0 0", "release", "wait 1.9");
        Assert.Equal(5.5, Find("Panel-Coin").transform.localPosition.x, 1);
        Battle.UpdateCoin(10); // as the car picking up a coin does
        // The pickup bumps the panel's scale above 1. Half a second later the label reads 1K and
        // the panel is back at x 2.5.
        Assert.True(Find("Panel-Coin").transform.localScale.x > 1);
        Do("wait 0.5");
        Assert.Equal("1K", Text("Label-Coin"));
        Assert.Equal(2.5, Find("Panel-Coin").transform.localPosition.x, 1);
    }

    [Fact]
    public void UpgradeGuidePagesGiveTheirFreeUpgradeAndTheHighlightCopyForwardsClicks()
    {
        Start("main");
        Do("wait 0.1");
        UpgradeGuideManager guide = Hidden<UpgradeGuideManager>("Panel-UpgradeGuide");
        guide.ShowPanel();
        // The first guide shows the right hand and hides both the guide's Fire tab and the real
        // speed buy button. It also places a scaled-up clone of the Speed tab in the hand panel,
        // at the real tab's position.
        guide.ShowFirstUpgradeGuide();
        Do("wait 0.1");
        Assert.True(Active("Texture-HandRight"));
        Assert.False(Active("Panel-UpgradeGuide/Button-Fire"));
        Assert.False(Active("Panel-BattleUpgrade/Sprite-BottomBg/Container-SpeedUp/Button-UpGrade"));
        Transform copy = Find("Panel-HandGuide/Button-Speed(Clone)").transform;
        Assert.Equal(Find("Panel-BattleUpgrade/Button-Speed").transform.position, copy.position);
        Assert.True(copy.localScale.x > 1);
        // The guide's buy is free: speed is saved as 4 while coins stay 0. The guide closes, the
        // real button returns and the state becomes PlayInsti.
        Do("tap Panel-UpgradeGuide/Sprite-BottomBg/Container-SpeedUp/Button-UpGrade");
        Assert.Equal(4, PlayerPrefs.GetInt("bulletNumberPerSecond"));
        Assert.Equal(0, Pool.PlayerCoinNumber);
        Assert.False(Active("Panel-UpgradeGuide"));
        Assert.True(Active("Panel-BattleUpgrade/Sprite-BottomBg/Container-SpeedUp/Button-UpGrade"));
        Assert.Equal(EGameState.PlayInsti, Battle.GameState);

        // The state is reset so the second guide starts like a fresh game.
        Battle.GameState = EGameState.GameStart;
        guide.ShowPanel();
        guide.ShowSecondUpgreadeGuide();
        Do("wait 0.1");
        Assert.True(Active("Texture-HandLeft"));
        Assert.False(Active("Panel-UpgradeGuide/Sprite-BottomBg/Container-SpeedUp/Button-UpGrade"));
        // Tapping the guide's Fire opens the damage container and moves the hand right. Tapping
        // the clone then forwards the click and opens the speed container.
        Do("tap Panel-UpgradeGuide/Button-Fire");
        Assert.True(Active("Container-DamageUp"));
        Assert.False(Active("Panel-UpgradeGuide/Button-Fire"));
        Assert.True(Active("Texture-HandRight"));
        Do("tap Panel-HandGuide/Button-Speed(Clone)");
        Assert.True(Active("Container-SpeedUp"));
        Do("tap Panel-UpgradeGuide/Sprite-BottomBg/Container-SpeedUp/Button-UpGrade");
        // Here the guide's buy is expected to save bulletDamage 1.1 and close the guide.
        Assert.Equal(1.1f, PlayerPrefs.GetFloat("bulletDamage"), 3);
        Assert.False(Active("Panel-UpgradeGuide"));
        Assert.Equal(EGameState.PlayInsti, Battle.GameState);
    }

    [Fact]
    public void GuidePanelsShowAndTheirButtonsHideThemAndSetTheState()
    {
        Start("main");
        Do("wait 0.1");
        GuideManager guides = Get<GuideManager>("Panel-Guides");
        string[] pages = { "Panel-GuideOne", "Panel-GuideTwo", "Panel-GuideThree", "Panel-GuideFour", "Panel-GuideFive" };
        for (int i = 0; i < pages.Length; i++)
        {
            // Each page starts from GameGuideStart, shows at x 0 and slides out to x -9 on OK.
            Battle.GameState = EGameState.GameGuideStart;
            guides.ShowGuidePanel((EGuide_Code)i);
            Do("wait 0.5");
            Assert.Equal(0, Find(pages[i]).transform.position.x, 1);
            Do("tap " + pages[i] + "/Button-OK", "wait 0.5");
            Assert.Equal(-9, Find(pages[i]).transform.position.x, 1);
            // The first four pages hand play to GameBattle and the fifth to PlayInsti.
            Assert.Equal(i < 4 ? EGameState.GameBattle : EGameState.PlayInsti, Battle.GameState);
        }
    }
}
