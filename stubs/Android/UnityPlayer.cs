// Stands in for the Android side of the ad bridge (the Java activity and its ad SDK); it is not
// rebuilt. This is com.unity3d.player.UnityPlayer under its Java name.
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        /// <summary>
        /// The running activity, read by AndroidJavaClass.GetStatic("currentActivity").
        /// </summary>
        public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();

        /// <summary>
        /// Delivers message to methodName on the active GameObject named objectName; nothing
        /// happens when there is none.
        /// </summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            GameObject target = GameObject.Find(objectName);
            if (target != null && target.activeInHierarchy)
            {
                target.SendMessage(methodName, message);
            }
        }
    }
}
