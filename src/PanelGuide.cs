/*
 * Makes a pulsing copy of the highlight object under this panel and forwards clicks on the copy to
 * the click handler that was on the original. The original's onClick delegate is read once, in
 * Start, so handlers added to the original later are not passed on.
 */
using DG.Tweening;
using UnityEngine;

public class PanelGuide : MonoBehaviour
{
    public GameObject highlight;
    private UIEventListener.VoidDelegate callback;
    // Start is called before the first frame update
    void Start()
    {
        moveHighlight();
    }
    /// <summary>
    /// 移动指示箭头
    /// </summary>
    private void moveHighlight()
    {
        GameObject cloneGameObject = Instantiate(highlight);
        cloneGameObject.transform.parent = highlight.transform.parent;
        cloneGameObject.transform.localPosition = highlight.transform.localPosition;
        cloneGameObject.transform.localRotation = highlight.transform.localRotation;
        cloneGameObject.transform.localScale = highlight.transform.localScale;

        // The parent setter keeps world placement, so after the copy matches the original's local
        // values under the original's parent, moving it under this panel leaves it sitting exactly
        // over the original.
        cloneGameObject.transform.parent = transform;
      
        cloneGameObject.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).SetLoops(-1);
        UIButton cloneButton=cloneGameObject.GetComponent<UIButton>();
        UIButton rawButton=highlight.GetComponent<UIButton>();
        callback=UIEventListener.Get(rawButton.gameObject).onClick;
        UIEventListener.Get(cloneButton.gameObject).onClick += onCopyBtnClick;
    }
    public void onCopyBtnClick(GameObject go)
    {
        print("onCopyBtnClick!");
        if (callback != null)
        {
            callback(go);
        }
    }


}
