/*
 * Drives the battle scene end to end through Harness: each test calls Start with a scene name and
 * an optional callback that seeds PlayerPrefs, then feeds Do a script of steps such as wait,
 * touch, move, release, tap and scene, and asserts on transforms, label texts, saved PlayerPrefs
 * and the state Battle and Pool expose. Touch, move and release stand for a finger pressed,
 * dragged and lifted. Pooled objects are found by the "(Clone)" suffix Instantiate gives copies,
 * and panels are checked by the local y they slide to.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Harness;

// The battle in the main scene. The death, win and theme panels, the shakes and the
// effects have no caller in this code, so the tests make that call as the caller would.
public class BattleTests
{
    /// <summary>
    /// Looks the car up by the player tag on each use, so it reads the car of whichever scene is
    /// loaded now.
    /// </summary>
    static Transform Car => GameObject.FindGameObjectWithTag(GamePoorManager.TAG_PLAYER).transform;
    /// <summary>
    /// Counts only root objects, so a copy reparented under another object is not found.
    /// </summary>
    static GameObject[] Clones(string name) => Engine.Roots().Where(o => o.name == name + "(Clone)").ToArray();
    /// <summary>
    /// Local y, so a panel is measured against its parent rather than the world.
    /// </summary>
    static float Y(string name) => Find(name).transform.localPosition.y;

    [Fact]
    public void PressStartsBattleSlidingMainBarsAwayAndShowingLevelBar()
    {
        // Level index 4 is saved before the scene starts; the bar later shows 5 as the current
        // level and 6 as the next, one and two above the index.
        Start("main", () => PlayerPrefs.SetInt("currentLevelIndex", 4));
        Do("wait 0.5");
        Assert.Equal(EGameState.GameStart, Battle.GameState);
        Assert.Equal(8f, Y("Panel-BattleUpper"));
        // Before the press the battle bar waits above at y 8; within half a second of it the main
        // bars slide out to 8 and -9 and the battle bar down to 5.5.
        Do("touch 0 -2", "release", "wait 0.5");
        Assert.Equal(EGameState.GameBattle, Battle.GameState);
        Assert.Equal(8f, Y("Panel-MainUpper"));
        Assert.Equal(-9f, Y("Panel-MainRun"));
        Assert.Equal(-9f, Y("Panel-BattleUpgrade"));
        Assert.Equal(5.5f, Y("Panel-BattleUpper"));
        Assert.Equal("5", Text("Panel-BattleUpper/Progress-Exp/Label-CurrentLv"));
        Assert.Equal("6", Text("Panel-BattleUpper/Progress-Exp/Label-NextLv"));
    }

    [Fact]
    public void HeldFingerSlidesCarTurnsWheelsAndShoots()
    {
        Start("main");
        // The finger goes down at x 0 and drags to x 2; 0.1 s later the car is on its way, past
        // 0.5 but short of 2.
        Do("wait 0.5", "touch 0 -2", "move 2 -2", "wait 0.1");
        Transform car = Car, wheel = car.Find("SkeletonUtility-Root/root/W2/Left-Wheel");
        Assert.InRange(car.position.x, 0.5f, 1.99f);
        // Expected wheel turn in degrees, 180·x/(π·0.885): at x = 1 about 64.7. AngleAxis about
        // Vector3.back turns the negative way round z, so eulerAngles.z is 360 − 64.7 = 295.3,
        // compared after rounding to one decimal.
        float turned = 180 * car.position.x / (Mathf.PI * 0.885f);
        Assert.Equal(Quaternion.AngleAxis(turned, Vector3.back).eulerAngles.z, wheel.localEulerAngles.z, 1);
        Animator anim = car.GetComponent<Animator>();
        Assert.True(anim.GetBool("shoot"));
        Assert.Equal(0.9f, anim.speed, 3);
        Assert.False(Physics2D.autoSimulation, "battle physics is stepped by the car");
        // A second later the car has reached the finger's x of 2, to two decimals; releasing then
        // clears the shoot flag.
        Do("wait 1");
        Assert.Equal(2f, car.position.x, 2);
        Do("release");
        Assert.False(anim.GetBool("shoot"));
    }

    [Fact]
    public void ShootingRecoilsAndEmitsPooledBulletsAtTheSavedRate()
    {
        // A rate of 6 per second is seeded; each 0.0167 s frame below counts bullets sitting
        // exactly at the muzzle as shots fired that frame.
        Start("main", () => PlayerPrefs.SetInt("bulletNumberPerSecond", 6));
        Do("wait 0.5", "touch 0 -2");
        int shots = 0;
        float dip = 0;
        for (int frame = 0; frame < 120; frame++)
        {
            Do("wait 0.0167");
            // Keeps the lowest local y the car body reaches, which the recoil takes down to -0.2.
            dip = Mathf.Min(dip, Car.Find("Body").localPosition.y);
            Vector3 emit = Car.Find("Emit-Pos").position;
            int fresh = Clones("Bullet").Count(b => b.activeSelf && b.transform.position == emit);
            // Every fresh bullet must come with an active gun fire copy at the same muzzle point.
            if (fresh > 0) Assert.Contains(Clones("Effect-GunFire"), e => e.activeSelf && e.transform.position == emit);
            shots += fresh;
        }
        // Six a second for two seconds; at 60 fps the 1/6 s gap rounds up to 11 frames.
        Assert.InRange(shots, 10, 12);
        Assert.Equal(-0.2f, dip, 2);
        GameObject[] bullets = Clones("Bullet");
        Assert.True(bullets.Length < shots, "bullets past y 9 go back to the pool and are reused");
        // A pooled bullet is active exactly while it is below y 9, and pausing takes every one out
        // of play within 0.05 s.
        Assert.All(bullets, b => Assert.True(b.activeSelf == b.transform.position.y < 9));
        Do("tap Button-Pause", "wait 0.05");
        Assert.All(Clones("Bullet"), b => Assert.False(b.activeSelf));
    }

    [Fact]
    public void CoinsBounceToRestAndCarCollectsThemTimesTheOnlineDegree()
    {
        // An online degree of 2 is seeded; 3 s is long enough for the coins to land.
        Start("main", () => PlayerPrefs.SetFloat("onLineCoinGainDegreen", 2));
        Do("wait 3");
        // Coin-B fell on the car at start (5 x 2); the others have bounced to rest on the ground.
        Assert.Equal(10, Pool.PlayerCoinNumber);
        foreach (string c in new[] { "Coin-A", "Coin-C", "Coin-D", "Coin-E" }) Assert.Equal(-4.45f, Find(c).transform.position.y, 2);
        Vector3 coinE = Find("Coin-E").transform.position;
        // Driving to x 2 passes Coin-E; the loop waits up to 30 frames, about half a second, for
        // it to go, and one more frame lets the coin panel scale up.
        Do("touch 0 -2", "move 2 -2");
        for (int i = 0; i < 30 && Active("Coin-E"); i++) Do("wait 0.0167");
        Do("wait 0.0167");
        Assert.True(Find("Panel-Coin").transform.localScale.x > 1.1f, "the coin panel bumps");
        Do("release");
        // From 10 the count reaches 210, so Coin-E added 200 at degree 2, and the same total is
        // saved.
        Assert.Equal(210, Pool.PlayerCoinNumber);
        Assert.Equal(210, PlayerPrefs.GetInt("playerCoinNumber"));
        Assert.False(Active("Coin-E"));
        GameObject money = Clones("Effect-Money").Last(e => e.activeSelf);
        // The money effect starts where Coin-E lay, compared in x and y only.
        Assert.Equal((Vector2)coinE, (Vector2)money.transform.position);
        Assert.Equal("coin_particle_05", money.GetComponent<Renderer>().material.GetTexture("_MainTex").name);
        Assert.Equal("210", Text("Label-Coin"));
        // By now 3 s, the pickup frames and 1.8 s have passed, so waiting up to 20 more frames
        // catches Coin-A's first hidden frame.
        Do("wait 1.8");
        SpriteRenderer a = Get<SpriteRenderer>("Coin-A"), coinC = Get<SpriteRenderer>("Coin-C");
        for (int i = 0; i < 20 && a.enabled; i++) Do("wait 0.0167");
        Assert.False(a.enabled, "a coin blinks from 5 s");
        // Picked up while hidden, as the car does, then reused from the pool: it shows at once.
        Assert.False(coinC.enabled);
        coinC.GetComponent<Coin>().RecycleThis();
        coinC.gameObject.SetActive(true);
        Assert.True(coinC.enabled);
        Do("wait 3");
        Assert.False(Active("Coin-A"));
    }

    [Fact]
    public void ScorePulsesAndProgressBarShowsPercent()
    {
        Start("main");
        Do("wait 0.5", "touch 0 -2", "release");
        // No stone code raises the score here; BattleManager's caller would.
        Battle.battleUpperUIController.UpdateScore(25);
        Battle.battleUpperUIController.UpdateExpSlider(0.456f);
        // Two frames after UpdateScore the label's scale is still growing: past 1 on the first,
        // larger on the second.
        Do("wait 0.0167");
        Transform score = Find("Panel-BattleUpper/Label-Score").transform;
        float first = score.localScale.x;
        Do("wait 0.0167");
        Assert.Equal("25", Text("Panel-BattleUpper/Label-Score"));
        Assert.True(first > 1 && score.localScale.x > first, "the score label pulses");
        // 0.456 shows as 45%, cut down rather than rounded to 46, while the bar keeps 0.456.
        Assert.Equal("45%", Text("Label-PercentValue"));
        Assert.Equal(0.456f, Get<UIProgressBar>("Panel-BattleUpper/Progress-Exp").value, 3);
    }

    [Fact]
    public void PauseStopsTimeAndItsTapResumes()
    {
        Start("main");
        Do("wait 0.5", "touch 0 -2", "release");
        Assert.False(Active("Panel-Pause"));
        // The finger goes down after the pause tap, yet with timeScale at 0 the car stays at x 0.
        Do("tap Button-Pause", "touch 2 -2", "wait 0.2");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(EGameState.GamePause, Battle.GameState);
        Assert.Equal(0f, Car.position.x);
        // Tapping the pause panel itself resumes: time scale back to 1 and the battle state
        // restored.
        Do("release", "tap Panel-Pause");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(EGameState.GameBattle, Battle.GameState);
        Assert.False(Active("Panel-Pause"));
    }

    [Fact]
    public void DeathPanelCountsDownOffersReviveWhenAdReadyAndRevivedCarBlinks()
    {
        Start("main");
        Do("wait 0.5", "touch 0 -2", "release");
        DiePanelContro die = Get<DiePanelContro>("Panel-Die");
        // No ad ready: the offer is hidden, a load is asked and the over page comes after 1 s.
        die.ShowDiePanel();
        Do("wait 0.05");
        Assert.False(Active("Again-Reward"));
        Assert.True(Active("Panel-Die/Button-Continue"));
        // One second after the panel shows without an ad the game is lost and the level's death
        // count, curreltLvDieNumber, is saved as 1.
        Do("wait 1");
        Assert.Equal(EGameState.GameLose, Battle.GameState);
        Assert.Equal(1, PlayerPrefs.GetInt("curreltLvDieNumber"));
        // The ad asked for is ready now.
        die.ShowDiePanel();
        Do("wait 0.5");
        Assert.Equal(0f, Y("Panel-Die"));
        Assert.True(Active("Again-Reward"));
        // Half a second into the offer the countdown reads 5 and the fill rounds to 0.9; Continue
        // appears only after 1.6 s more.
        Assert.Equal("5", Text("Label-CountDown"));
        Assert.Equal(0.9f, Get<UISprite>("Sprite-Fill").fillAmount, 1);
        Assert.False(Active("Panel-Die/Button-Continue"));
        Do("wait 1.6");
        Assert.True(Active("Panel-Die/Button-Continue"));
        Do("tap Button-Again");
        Assert.Equal(EGameState.GameBattle, Battle.GameState);
        Assert.Equal(1, Battle.RevivalTime);
        Collider2D body = Car.GetComponent<Collider2D>();
        MeshRenderer mesh = Car.GetComponent<MeshRenderer>();
        bool hidden = false;
        // Over 20 frames, about a third of a second, the collider stays off every frame while the
        // mesh is hidden on at least one.
        for (int i = 0; i < 20; i++) { Do("wait 0.0167"); hidden |= !mesh.enabled; Assert.False(body.enabled); }
        Assert.True(hidden, "the revived car blinks");
        // Three seconds on, the car is whole again and the die panel is back down at -12.
        Do("wait 3");
        Assert.True(body.enabled && mesh.enabled);
        Assert.Equal(-12f, Y("Panel-Die"));
    }

    [Fact]
    public void LosePanelShowsResultDoublesAdCoinsAndContinueLoadsMain02()
    {
        // Best score 50 and level index 6 are seeded; 3 s lets the coins land, and the drive to x
        // 2 collects 105 for the level.
        Start("main", () => { PlayerPrefs.SetInt("bestScore", 50); PlayerPrefs.SetInt("currentLevelIndex", 6); });
        Do("wait 3", "touch 0 -2", "move 2 -2", "wait 0.3", "release");
        Assert.Equal(105, Battle.LvCoin);
        // An earlier defeat asked for both ads; the die panel's Continue opens the over page.
        AndroidCallHelper._instance.CallLoadRewardAd("REWARD_LOSE_COIN");
        AndroidCallHelper._instance.CallLoadInstatialAd("INSTITIAL_REVIVAL");
        Get<DiePanelContro>("Panel-Die").ShowDiePanel();
        Do("wait 0.1", "tap Panel-Die/Button-Continue", "wait 0.5");
        // The over page shows score 0, the seeded best of 50 and 210, twice the 105 collected, as
        // the ad reward, with Continue hidden at first.
        Assert.Equal(0f, Y("Panel-Lose"));
        Assert.Equal("0", Text("Panel-Lose/Label-Score"));
        Assert.Equal("Best ：50", Text("Panel-Lose/Label-BestScore"));
        Assert.Equal("210", Text("Label-GainCoin"));
        Assert.False(Active("Panel-Lose/Button-Continue"));
        // BattleManager passes its score and progress; no stone code raises them here.
        Battle.losePanelController.UpdateLosePanel(120, Pool.BestScore, 7, 0.456f);
        // A score of 120 beats 50, so it is saved and shown as the new best; progress 0.456 prints
        // as 45% with two spaces before Completed.
        Assert.Equal(120, PlayerPrefs.GetInt("bestScore"));
        Assert.Equal("Best ：120", Text("Panel-Lose/Label-BestScore"));
        Assert.Equal("45%  Completed", Text("Label-CompletePercent"));
        // Taking the coin ad leaves 105 + 210 saved and hides its button.
        Do("tap Button-GainCoin");
        Assert.Equal(105 + 210, PlayerPrefs.GetInt("playerCoinNumber"));
        Assert.False(Active("Button-GainCoin"));
        // Continue shows after 1.6 s; tapping it loads main02 and shows the revival interstitial
        // asked for earlier.
        Do("wait 1.6", "tap Panel-Lose/Button-Continue");
        Assert.Equal("main02", Engine.sceneName);
        Assert.Contains("[ad] interstitial INSTITIAL_REVIVAL shown", Log);
    }

    [Fact]
    public void WinPanelShowsLevelScoreFireworkAndLoadsAds()
    {
        Start("main");
        Do("wait 0.5", "touch 0 -2", "release");
        WinPanelController win = Get<WinPanelController>("Panel-Win");
        // UpdatePanel takes the level as shown, 5, with 6 as next; ShowPanel takes the score, and
        // 0.4 s slides the panel in to y 0.
        win.UpdatePanel(5);
        win.ShowPanel(321);
        Do("wait 0.4");
        Assert.Equal(0f, Y("Panel-Win"));
        Assert.Equal("5", Text("Win/Label-CurrentLv"));
        Assert.Equal("6", Text("Win/Label-NextLv"));
        Assert.Equal("Level 5 Completed !", Text("Label-LevelInfo"));
        Assert.Equal("321", Text("Win/Label-Score"));
        Assert.True(Get<ParticleSystem>("Effect-FireWork").isPlaying);
        Assert.True(AndroidCallHelper._instance.isRewardAdLoaded("REWARD_REVIVAL"));
        Assert.True(AndroidCallHelper._instance.isInstatialAdLoaded("INSTITIAL_WIN"));
    }

    [Fact]
    public void UnlockedThemeIsShownSavedAndAppliedOnQuit()
    {
        Start("main");
        // Unlocking theme 2 shows st_bg_03 and saves 3 at once, while the sky keeps st_sky_01
        // until the panel is tapped.
        Get<UnLockBackThemPanel>("Panel-UnLockTheme").ShowPanel(2);
        Do("wait 0.4");
        Assert.Equal(0f, Y("Panel-UnLockTheme"));
        Assert.Equal("st_bg_03", Get<UISprite>("Sprite-Them").spriteName);
        Assert.Equal(3, PlayerPrefs.GetInt("unLockedThemIndex"));
        Assert.Equal("st_sky_01", Get<SpriteRenderer>("Sky").sprite.name);
        // The tap applies theme 2, sky and building ending in 03, saves it as the back theme and
        // slides the panel away to -12.
        Do("tap Panel-UnLockTheme", "wait 0.4");
        Assert.Equal("st_sky_03", Get<SpriteRenderer>("Sky").sprite.name);
        Assert.Equal("st_building_03", Get<SpriteRenderer>("Building").sprite.name);
        Assert.Equal(2, PlayerPrefs.GetInt("backThemsIndex"));
        Assert.Equal(-12f, Y("Panel-UnLockTheme"));
    }

    [Fact]
    public void ContinueAreaLoadsStartOnlyAfterEnableInput()
    {
        Start("main");
        // A touch on the continue area does nothing before EnableInput; after it the same touch
        // loads the start scene.
        Do("wait 0.5", "touch 0 0", "release");
        Assert.Equal("main", Engine.sceneName);
        Get<BattleContinueInputWeight>("Continue-Area").EnableInput();
        Do("touch 0 0", "release");
        Assert.Equal("start", Engine.sceneName);
    }

    [Fact]
    public void CameraFitsAspectFloorSlidesUpAndBothShakeBySize()
    {
        // Screen.height is shared static state, so it is set before Start and put back in finally
        // for the tests that follow; at 1624 the size is 6.67 × 1624 / 1334 ≈ 8.12.
        try
        {
            Start("main", () => Screen.height = 1624);
            Assert.Equal(6.67f * 1624 / 1334, Camera.main.orthographicSize, 3);
        }
        finally { Screen.height = 1334; }
        Do("wait 0.0167");
        Assert.True(Get<Animator>("Floor").GetBool("MoveUp"));
        Transform cam = Camera.main.transform, floor = Find("Floor").transform;
        // A small shake moves the camera off the origin by at most 0.035 in x and y, keeping z at
        // -10.
        CameraController._instance.Shaking(EStoneType.E_Small);
        Do("wait 0.0167");
        Assert.NotEqual(Vector2.zero, (Vector2)cam.position);
        Assert.InRange(Mathf.Max(Mathf.Abs(cam.position.x), Mathf.Abs(cam.position.y)), 0, 0.035f);
        Assert.Equal(-10f, cam.position.z);
        // By 0.05 s the shake is over: the camera then holds still for 0.1 s.
        Do("wait 0.05");
        Vector3 after = cam.position;
        Do("wait 0.1");
        Assert.Equal(after, cam.position);
        // A huge floor shake moves the floor off its rest at (0, -0.55) and within 1.5 s puts it
        // back, to two decimals.
        FloorShake.instance.Shaking(EStoneType.E_Huge);
        Do("wait 0.05");
        Assert.NotEqual(new Vector3(0, -0.55f, 0), floor.localPosition);
        Do("wait 1.5");
        Assert.Equal(0f, floor.localPosition.x, 2);
        Assert.Equal(-0.55f, floor.localPosition.y, 2);
    }

    [Fact]
    public void EffectsPoolShadowFollowsFireworksFollowCarAndMatchingRunsAsTold()
    {
        Start("examples");
        ShadonContro shadow = Get<ShadonContro>("Shadow");
        shadow.UpdateShadowPos(new Vector2(1.5f, -1.7f));
        Assert.Equal(new Vector3(1.5f, -4.7f, 0), shadow.transform.position);
        Assert.Equal(0.5f, Get<SpriteRenderer>("Shadow").color.a, 3);
        Get<RunAnimListener>("RunAnim").WillMoveLeft();
        Do("scene main", "wait 0.5");
        // The matching state is set directly; in 1.5 s the car moves to x -0.5, and the match
        // firework keeps within 0.02 of the muzzle.
        Battle.GameState = EGameState.GameMatching;
        Do("wait 1.5");
        Assert.Equal(-0.5f, Car.position.x, 1);
        Vector3 emit = Car.Find("Emit-Pos").position;
        Assert.InRange(Vector3.Distance(emit, Find("MatchFireWork").transform.position), 0, 0.02f);
        Get<MatchFireWork>("MatchFireWork").ShowEffect();
        Do("wait 0.5");
        Assert.Single(Clones("FireWork"));
        Assert.All(Clones("FireWork"), f => Assert.InRange(Vector3.Distance(emit, f.transform.position), 0, 0.02f));
        // The gun fire plays, goes back to its pool and is reused.
        Battle.GameState = EGameState.GameBattle;
        // A short touch at x -0.5 fires, leaving a single gun fire copy that is playing.
        Do("touch -0.5 -2", "wait 0.1", "release");
        ParticleController fire = Clones("Effect-GunFire").Single().GetComponent<ParticleController>();
        Assert.True(fire.GetComponent<ParticleSystem>().isPlaying);
        // Huge size scales the effect to 1.7 on every axis, and Color32 (255, 0, 0, 255) becomes
        // start colour (1, 0, 0), each byte divided by 255.
        fire.SetParticleSize(EStoneType.E_Huge);
        fire.SetParticleColor(new Color32(255, 0, 0, 255));
        Assert.Equal(Vector3.one * 1.7f, fire.transform.localScale);
        Assert.Equal(new Color(1, 0, 0), fire.GetComponent<ParticleSystem>().startColor);
        // HidenEffect stops the particles at once; by 0.7 s the object is inactive in its pool,
        // and the next shot reuses it instead of making a second copy.
        fire.HidenEffect();
        Assert.False(fire.GetComponent<ParticleSystem>().isPlaying);
        Do("wait 0.7");
        Assert.False(fire.gameObject.activeSelf);
        Do("touch -0.5 -2", "wait 0.1", "release");
        Assert.True(fire.gameObject.activeSelf);
        Assert.Single(Clones("Effect-GunFire"));
    }

    [Fact]
    public void CloudsKeepDriftingAndDestroyAfterRemovesItsObject()
    {
        Start("main");
        Transform cloud = Find("Cloud-1").transform;
        // Over 5 s the cloud moves but stays within 5 units of its start, and 30 s in it is still
        // moving.
        float x0 = cloud.position.x;
        Do("wait 5");
        Assert.NotEqual(x0, cloud.position.x);
        Assert.InRange(cloud.position.x, x0 - 5, x0 + 5);
        Do("wait 25");
        float x1 = cloud.position.x;
        Do("wait 1");
        Assert.NotEqual(x1, cloud.position.x);
        // In the examples scene Smoke is still there at 1.9 s and gone by 2.1 s, so it is removed
        // between the two.
        Do("scene examples", "wait 1.9");
        Assert.True(Active("Smoke"));
        Do("wait 0.2");
        Assert.False(Active("Smoke"));
    }
}
