using UnityEngine;
using Xunit;
using static Harness;

// J1-J3: the splash and start scenes.
public class StartTests
{
    [Fact]
    public void SplashLoadsBuildIndexOneAfterOneSecond()
    {
        Start("splash");
        Do("wait 0.9");
        Assert.Equal("splash", Engine.sceneName);
        Do("wait 0.2");
        Assert.Equal("start", Engine.sceneName);
    }

    [Fact]
    public void StartCarDrivesToRandomTargetsTurningItsWheels()
    {
        Start("start");
        Transform car = Find("StartPlayer").transform;
        Transform wheel = car.Find("SkeletonUtility-Root/root/W2/Left-Wheel");
        float lastX = car.position.x, travelled = 0;
        for (int i = 0; i < 600; i++)
        {
            Do("wait 0.0167");
            travelled += Mathf.Abs(car.position.x - lastX);
            lastX = car.position.x;
            Assert.InRange(car.position.x, -2f, 2f);
        }
        Assert.True(travelled > 2, "the car keeps driving to new targets");
        float expected = 180 * (car.position.x - lastX) / (Mathf.PI * 0.885f);
        Quaternion before = wheel.localRotation;
        float x0 = car.position.x;
        Do("wait 0.0167");
        float angle = 180 * (car.position.x - x0) / (Mathf.PI * 0.885f);
        Quaternion turned = before * Quaternion.AngleAxis(angle, Vector3.back);
        Assert.Equal(turned.eulerAngles.z, wheel.localRotation.eulerAngles.z, 2);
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
