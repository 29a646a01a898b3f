using System;
using UnityEngine;

/// <summary>
/// Bridge to the Android activity for ads, analytics and vibration. Lives on a GameObject named
/// "AndroidCallHelper", so the activity's UnitySendMessage reaches OnRewardAdFinished and
/// OnRewardAdClosed. Messages come as "kind,placement".
/// </summary>
public class AndroidCallHelper : MonoBehaviour
{
    public static AndroidCallHelper _instance;

    /// <summary>
    /// 激励视频看完
    /// </summary>
    public event Action<string> mRewardAdFinishEvent;

    /// <summary>
    /// 激励视频关闭
    /// </summary>
    public event Action<string> mRewardAdCloseEvent;

    void Awake()
    {
        _instance = this;
    }

    private AndroidJavaObject GetActivity()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }

    #region 激励视频
    public bool isRewardAdLoaded(string id)
    {
        return GetActivity().Call<bool>("isRewardAdLoaded", id);
    }

    public void CallLoadRewardAd(string id)
    {
        GetActivity().Call("loadRewardAd", id);
    }

    public void CallShowRewardAd(string id)
    {
        GetActivity().Call("showRewardAd", id);
    }
    #endregion

    #region 插屏
    public bool isInstatialAdLoaded(string id)
    {
        return GetActivity().Call<bool>("isInstatialAdLoaded", id);
    }

    public void CallLoadInstatialAd(string id)
    {
        GetActivity().Call("loadInstatialAd", id);
    }

    public void CallShowInstatialAd(string id)
    {
        GetActivity().Call("showInstatialAd", id);
    }
    #endregion

    public void LogEvent(string eventName, string value)
    {
        GetActivity().Call("logEvent", eventName, value);
    }

    public void CallVibrating(long milliseconds)
    {
        GetActivity().Call("vibrate", milliseconds);
    }

    #region Android回调
    /// <summary>
    /// Called by the activity through UnitySendMessage when a rewarded ad has been watched.
    /// </summary>
    public void OnRewardAdFinished(string msg)
    {
        if (mRewardAdFinishEvent != null)
        {
            mRewardAdFinishEvent(msg);
        }
    }

    /// <summary>
    /// Called by the activity through UnitySendMessage when a rewarded ad is closed.
    /// </summary>
    public void OnRewardAdClosed(string msg)
    {
        if (mRewardAdCloseEvent != null)
        {
            mRewardAdCloseEvent(msg);
        }
    }
    #endregion
}
