using UnityEngine;

/// <summary>
/// 玩家输入: sits on the object tagged "Input", whose BoxCollider2D catches the presses on the
/// play area. isClickDown and isClickUp hold for one frame.
/// </summary>
public class UserInput : MonoBehaviour
{
    public bool isTouched;
    public bool isClickDown;
    public bool isClickUp;
    // 触摸点的世界坐标
    public Vector2 currentPos;

    void OnMouseDown()
    {
        isClickDown = true;
        isTouched = true;
        UpdateCurrentPos();
    }

    void OnMouseDrag()
    {
        UpdateCurrentPos();
    }

    void OnMouseUp()
    {
        isTouched = false;
        isClickUp = true;
    }

    void LateUpdate()
    {
        // Cleared after every script's Update has seen them.
        isClickDown = false;
        isClickUp = false;
    }

    private void UpdateCurrentPos()
    {
        currentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
}
