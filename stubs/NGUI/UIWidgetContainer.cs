// Stand-in for NGUI's UIWidgetContainer: the plain MonoBehaviour base of NGUI's button scripts.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
