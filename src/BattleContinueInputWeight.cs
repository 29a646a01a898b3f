/*
 * Loads scene index 1 when this object is clicked, but only after EnableInput turns its 2D
 * collider on.
 */
using UnityEngine;

// 继续输入权脚本
public class BattleContinueInputWeight : MonoBehaviour
{
    // 盒子碰撞器二维组件
    private BoxCollider2D boxCollider;

    /// <summary>
    /// A disabled collider gets no OnMouseDown, so clicks do nothing until then.
    /// </summary>
    void Awake()
    {
        // 获取盒子碰撞器二维组件
        boxCollider = this.GetComponent<BoxCollider2D>();
        // 不启用继续键盒子碰撞器
        boxCollider.enabled = false;
    }

    // 启用输入权方法
    public void EnableInput()
    {
        // 启用盒子碰撞器
        boxCollider.enabled = true;
    }

    // 鼠标按下事件方法
    private void OnMouseDown()
    {
        // 载入游戏场景
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }
}
