/*
 * Toggles a theme item between a locked look (clock shown, background greyed) and an unlocked
 * look, and tracks the state in a flag.
 */
using UnityEngine;

// 购买汽车主题脚本
public class BackThemItem : MonoBehaviour
{
    // 背景图片组件
    private UISprite backSprite;

    // 时钟图片组件
    private UISprite clockSprite;

    // 是否被上锁
    private bool isLocked = true;

    void Awake()
    {
        // Needs children with these exact names, found in Awake before Lock or UnLock use them.
        backSprite   = this.transform.Find("Sprite-Back").GetComponent<UISprite>();
        clockSprite = this.transform.Find("Sprite-Clock").GetComponent<UISprite>();
    }

    /// <summary>
    /// 上锁方法，设置为灰色，显示时钟图片
    /// </summary>
    public void Lock()
    {
        clockSprite.gameObject.SetActive(true);
        backSprite.color = new Color(0.5f,0.5f,0.5f);
        isLocked = true;
    }

    /// <summary>
    /// 解锁方法，设置为白色，不显示时钟图片
    /// </summary>
    public void UnLock()
    {
        clockSprite.gameObject.SetActive(false);
        backSprite.color = new Color(1,1,1);
        isLocked = false;
    }

    /// <summary>
    /// The setter changes only the flag, not the visuals.
    /// </summary>
    public bool IsLocked { get => isLocked; set => isLocked = value; }
}
