using UnityEngine;

/// <summary>
/// Background theme picker. Its children carrying BackThemItem are the themes in order, indexed as
/// ChangeBackSkin and UnLockBackThemPanel count them; each has a UIButton.
/// </summary>
public class BackThemsPoolContro : MonoBehaviour
{
    public BattleSkinManager skinManager;

    private BackThemItem[] themItems;
    private UIButton quitBtn;

    void Awake()
    {
        themItems = GetComponentsInChildren<BackThemItem>();
        for (int i = 0; i < themItems.Length; i++)
        {
            int index = i;
            themItems[i].GetComponent<UIButton>().onClick.Add(new EventDelegate(() => ThemClick(index)));
        }
        quitBtn = transform.Find("Button-Quit").GetComponent<UIButton>();
        quitBtn.onClick.Add(new EventDelegate(QuitClick));
    }

    private void Start()
    {
        HidenPanel();
    }

    private void FlushThems()
    {
        // Themes at or past UnLockedThemIndex are locked.
        for (int i = 0; i < themItems.Length; i++)
        {
            if (i < GamePoorManager._instance.UnLockedThemIndex)
            {
                themItems[i].UnLock();
            }
            else
            {
                themItems[i].Lock();
            }
        }
    }

    public void ShowPanel()
    {
        gameObject.SetActive(true);
        FlushThems();
    }

    public void HidenPanel()
    {
        gameObject.SetActive(false);
    }

    private void ThemClick(int index)
    {
        // A locked theme does nothing.
        if (themItems[index].IsLocked)
        {
            return;
        }
        skinManager.ChangeBackSkin(index);
        GamePoorManager._instance.BackThemsIndex = index;
        HidenPanel();
    }

    private void QuitClick()
    {
        HidenPanel();
    }
}
