using UnityEngine;

/// <summary>
/// 车轮
/// </summary>
public class Wheel : MonoBehaviour
{
    /// <summary>
    /// Turns the wheel by angle degrees about axis; called once a frame with that frame's angle.
    /// </summary>
    public void RotateTo(Vector3 axis, float angle)
    {
        transform.Rotate(axis, angle);
    }
}
