/*
 * Drives this object's Animator through MoveUp and MoveDown triggers, and fires MoveUp once at
 * start.
 */
using UnityEngine;

// 底板控制器脚本
public class BattleFloorController : MonoBehaviour
{
    // 小汽车父物体动画组件
    private Animator carParentAnimator;

    void Awake()
    {
        // 小汽车父物体动画组件
        carParentAnimator = this.GetComponent<Animator>();
    }
    void Start()
    {
        // Start runs after Awake, so the Animator is already fetched here.
        MoveUp();
    }

    // 上移方法
    public void MoveUp()
    {
        // 上移
        carParentAnimator.SetTrigger("MoveUp");
    }

    // 下移方法
    public void MoveDown()
    {
        // 下移
        carParentAnimator.SetTrigger("MoveDown");
    }
}
