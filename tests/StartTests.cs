/*
 * Runs the splash and start scenes through Harness script commands, checking scene changes, the
 * start car's motion and wheel spin, and the log entry written when play begins.
 */
using UnityEngine;
using Xunit;
using static Harness;

// The splash and start scenes.
public class StartTests
{
    [Fact]
    public void SplashLoadsBuildIndexOneAfterOneSecond()
    {
        Start("splash");
        // The touch and release do not skip the splash: after 0.9 s it still shows.
        Do("touch 0 0", "release", "wait 0.9");
        Assert.Equal("splash", Engine.sceneName);
        Do("wait 0.2");
        Assert.Equal("start", Engine.sceneName);
    }

    [Fact]
    public void StartCarDrivesToRandomTargetsTurningItsWheels()
    {
        Start("start");
        Transform car = Find("StartPlayer").transform;
        Transform wheel = car.Find("SkeletonUtility-Root/root/W1/Right-Wheel");
        float travelled = 0;
        // 600 steps of 0.0167 s cover about ten seconds at 60 frames per second.
        for (int i = 0; i < 600; i++)
        {
            float x = car.position.x, angle = wheel.localEulerAngles.z;
            Do("wait 0.0167");
            Assert.InRange(car.position.x, -2f, 2f);
            // Moving pi*0.885 (about 2.78) units right gives 180 degrees, which lowers the wheel's
            // z angle.
            float rolled = (car.position.x - x) * 180 / (Mathf.PI * 0.885f);
            Assert.Equal(Mathf.Repeat(angle - rolled, 360), wheel.localEulerAngles.z, 1);
            travelled += Mathf.Abs(car.position.x - x);
        }
        Assert.True(travelled > 4, "the car keeps driving to new random targets");
    }

    [Fact]
    public void TapOnStartLoadsMainAndLogsNewLevel()
    {
        Start("start");
        Do("tap StartInput");
        Assert.Equal("main", Engine.sceneName);
        Assert.Contains("new_level startnew", Log);
    }
}
