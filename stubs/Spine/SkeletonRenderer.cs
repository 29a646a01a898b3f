// Stand-in for spine-unity's SkeletonRenderer: the component that would draw a skeleton; draws nothing.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
    }
}
