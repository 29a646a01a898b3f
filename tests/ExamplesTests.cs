/*
 * Plays the examples scene through the Harness and checks its sample components: the UGUI widget
 * registry with its upgrade buttons, the NGUI sprite-depth tabs, the inventory, the Spine beginner
 * model with its camera and draggable, the particle pool and the bullets pool. Each test calls
 * Start first, then drives the scene with typed commands through Do and reads the results back
 * through Find, Get, Text, Active, Pool and Log.
 */
using System.Linq;
using System.Reflection;
using Spine.Unity.Examples;
using UnityEngine;
using Xunit;
using static Harness;

// The examples scene.
public class ExamplesTests
{
    [Fact]
    public void UguiRegistryButtonsBuyTheUpgradesAndTheBackgroundDragsThePanel()
    {
        // The prefs callback runs before the scene loads, so play begins with 10 coins. The four
        // buys below cost 4 in all, which leaves the 6 checked at the end.
        Start("examples", () => PlayerPrefs.SetInt("playerCoinNumber", 10));
        UpgradeCtr panel = Get<UpgradeCtr>("Panel-Upgrade");
        // The registry must hand back the very object the scene path finds. The next check does
        // the same for a child widget reached through its group's UISubManager.
        Assert.Same(Find("Panel-Upgrade/Image_BG_N"), panel.GetWidgetObject("Image_BG_N"));
        Assert.Same(Find("Group_Info_C/Text_Title_S"), panel.GetWidgetObject("Group_Info_C").GetComponent<UISubManager>().GetChildWidgetObj("Text_Title_S"));

        // The short wait lets the scene's start-up code run before the first tap. A speed buy
        // through the UGUI button is expected to refresh the NGUI tab's labels as well: 4 rounds
        // per second, next price 2.
        Do("wait 0.1", "tap Button_SpeedUp_N");
        Assert.Equal("4RPS", Text("Panel-UpgradeTabs/Sprite-BottomBg/Container-SpeedUp/Label-FireSpeedNumber"));
        Assert.Equal("2", Text("Panel-UpgradeTabs/Sprite-BottomBg/Container-SpeedUp/Button-UpGrade/Label-Cost"));
        Do("tap Button_DamageUp_N", "tap Button_OnLineDegreenUp_N", "tap Button_OffLineDegreenUp_N");
        // After one buy of each kind, speed has gone up by one whole bullet per second and each
        // float degree reads 1.1. Floats are compared to 3 decimals.
        Assert.Equal(4, Pool.BulletNumberPerSecond);
        Assert.Equal(1.1f, Pool.BulletDamage, 3);
        Assert.Equal(1.1f, Pool.OnLineCoinGainDegreen, 3);
        Assert.Equal(1.1f, Pool.OffLineCoinGainDegreen, 3);
        Assert.Equal(6, Pool.PlayerCoinNumber);

        float x = panel.transform.position.x;
        // Dragging the background 50 units moves the whole panel by the same 50 on x.
        Do("drag Image_BG_N 50");
        Assert.Equal(x + 50, panel.transform.position.x, 3);
    }

    [Fact]
    public void SpriteDepthTabsRaiseTheChosenTabAndShowItsContainer()
    {
        Start("examples");
        // The chosen tab's sprite is raised to depth 20 and only its container stays active.
        // Choosing another tab drops the first back to 2, raises the new one, and gives the bottom
        // background that tab's colour.
        Do("wait 0.1", "tap Panel-UpgradeTabs/Button-Fire");
        Assert.Equal(20, Get<UISprite>("Panel-UpgradeTabs/Button-Fire").depth);
        Assert.True(Active("Panel-UpgradeTabs/Sprite-BottomBg/Container-DamageUp"));
        Assert.False(Active("Panel-UpgradeTabs/Sprite-BottomBg/Container-SpeedUp"));
        Do("tap Panel-UpgradeTabs/Button-OfflineMoney");
        Assert.Equal(2, Get<UISprite>("Panel-UpgradeTabs/Button-Fire").depth);
        Assert.Equal(20, Get<UISprite>("Panel-UpgradeTabs/Button-OfflineMoney").depth);
        Assert.Equal(new Color(0.5529412f, 1f, 0.37254903f), Get<UISprite>("Panel-UpgradeTabs/Sprite-BottomBg").color);
    }

    [Fact]
    public void InventoryEquipsItsItemsAndARandomOneOnAClick()
    {
        Start("examples");
        Do("wait 0.1");
        Assert.Equal("Sword", Text("Slot-Weapon/Label"));
        Assert.Equal("icon_shield", Get<UISprite>("Slot-Shield/Icon").spriteName);
        // By now the test expects no EquipItems component left on Inventory.
        Assert.Null(Find("Inventory").GetComponent<EquipItems>());
        Assert.Equal("", Text("Slot-Body/Label"));
        // The random button is tapped at most 20 times until the body slot fills. Start seeds
        // Random with 7, so the first body item is expected to be Helmet every run.
        for (int i = 0; i < 20 && Text("Slot-Body/Label") == ""; i++) Do("tap Button-EquipRandom");
        Assert.Equal("Helmet", Text("Slot-Body/Label"));
    }

    [Fact]
    public void SpineExamplesFollowDragAndDriveTheModel()
    {
        Start("examples");
        SpineboyBeginnerModel model = Get<SpineboyBeginnerModel>("Spineboy");
        // One second of holding right switches the model to Running and carries it past x 9. Two
        // seconds later the constrained camera is expected to sit at x 5.
        Do("axis Horizontal 1", "wait 1");
        Assert.Equal(SpineBeginnerBodyState.Running, model.state);
        Assert.True(model.transform.position.x > 9);
        Do("wait 2");
        Assert.Equal(5, Find("Constrained-Camera").transform.position.x, 2);
        // Jump and Fire1 pressed together give Jumping, and "Shoot" is printed. Releasing both and
        // waiting half a second brings the model back to Idle.
        Do("axis Horizontal 0", "button Jump down", "button Fire1 down");
        Assert.Equal(SpineBeginnerBodyState.Jumping, model.state);
        Assert.Contains("Shoot", Log);
        Do("button Jump up", "button Fire1 up", "wait 0.5");
        Assert.Equal(SpineBeginnerBodyState.Idle, model.state);

        // The pointer is moved over the draggable before the touch. The object then ends exactly
        // on the last pointer point, 3, -1.5, at z 0.
        Do("move 2 -2", "touch 2 -2", "move 3 -1.5", "move 3 -1.5", "release");
        Assert.Equal(new Vector3(3, -1.5f, 0), Find("Draggable").transform.position);
    }

    [Fact]
    public void ParticleSpawnerReusesItsPoolEveryInterval()
    {
        Start("examples");
        Do("wait 0.1");
        Transform pool = Find("ParticlePool").transform;
        // There is one spark in the pool at 0.1 s. It has stopped by 0.7 s and is playing again by
        // 1.2 s, while the child count stays at one, so the same spark is replayed rather than a
        // new one added.
        Assert.Equal(1, pool.childCount);
        ParticleSystem spark = pool.GetChild(0).GetComponent<ParticleSystem>();
        Do("wait 0.6");
        Assert.False(spark.isPlaying);
        Do("wait 0.5");
        Assert.True(spark.isPlaying);
        Assert.Equal(1, pool.childCount);
        Assert.DoesNotContain("KeyNotFound", Log);
    }

    [Fact]
    public void BulletsPoolHandsOutRoundRobinGrowsAndTakesBulletsBack()
    {
        Start("examples");
        BulletsManager manager = Scenes.bulletsManager;
        GameObject first = manager.GetBulletObject();
        first.SetActive(true);
        GameObject second = manager.GetBulletObject();
        // The first bullet is active by now, so the next request must return a different one.
        Assert.NotSame(first, second);
        for (int i = 0; i < 4; i++) manager.GetBulletObject().SetActive(true);
        manager.ChangeBulletSprite(new Sprite("gold"));
        Assert.Equal("gold", first.GetComponent<SpriteRenderer>().sprite.name);
        // The private lockPoolSize flag is set through reflection, after which a request returns
        // null.
        typeof(BulletsManager).GetField("lockPoolSize", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, true);
        Assert.Null(manager.GetBulletObject());

        first.transform.position = new Vector3(0, 0, 0);
        // After 0.5 s the bullet has risen and sits at x 1. After 2 s in all it has turned itself
        // off, and it is handed out again even though the pool is locked.
        first.GetComponent<Bullets>().SetBulletInfo(new BulletsInfo(manager, 1, 1f));
        Do("wait 0.5");
        Assert.True(first.transform.position.y > 0);
        Assert.Equal(1f, first.transform.position.x, 2);
        Do("wait 1.5");
        Assert.False(first.activeSelf);
        Assert.Same(first, manager.GetBulletObject());
    }
}
