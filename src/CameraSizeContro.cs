/*
 * Scales the orthographic size by screen aspect over a 750x1334 reference, so taller screens see
 * more height.
 */
using UnityEngine;

public class CameraSizeContro : MonoBehaviour
{
    float width = 750;
    float height = 1334;
    // Use this for initialization
    void Awake()
    {
        float uIHeight = GetComponent<Camera>().orthographicSize;
        uIHeight *= (float)Screen.height / Screen.width / (height / width);
        GetComponent<Camera>().orthographicSize = uIHeight;
    }

}
