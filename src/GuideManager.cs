/*
 * Drives five tutorial panels, each animated by a TweenPosition that Awake looks up by child name
 * and disables so none moves on its own. ShowGuidePanel enables one panel, chosen by an
 * EGuide_Code, and plays it forward. The HidenGuidePanel overloads play panels in reverse, either
 * all five or one. The two click handlers hide every panel and then hand control to the
 * BattleManager found by tag; they differ only in the EGameState they set. Awake must have run
 * before any other method, since each one dereferences the cached fields.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GuideManager : MonoBehaviour
{
    TweenPosition guideOneStartTween;
    TweenPosition guideTwoStartTween;
    TweenPosition guideThreeStartTween;
    TweenPosition guideFourStartTween;
    TweenPosition guideFiveStartTween;
    BattleManager battleManager;
    // Use this for initialization
    private void Awake()
    {
         // Transform.Find returns null for a missing child, so a renamed panel makes this
         // GetComponent call throw and leaves the rest of Awake undone.
         guideOneStartTween = transform.Find("Panel-GuideOne").GetComponent<TweenPosition>();
        guideTwoStartTween = transform.Find("Panel-GuideTwo").GetComponent<TweenPosition>();
        guideThreeStartTween = transform.Find("Panel-GuideThree").GetComponent<TweenPosition>();
        guideFourStartTween = transform.Find("Panel-GuideFour").GetComponent<TweenPosition>();
        guideFiveStartTween = transform.Find("Panel-GuideFive").GetComponent<TweenPosition>();

        // An object with the battle controller tag must exist when Awake runs, or this line
        // throws.
        battleManager = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_BATTLE_CONTROLLER).GetComponent<BattleManager>();

        guideOneStartTween.enabled = false;
        guideTwoStartTween.enabled = false;
        guideThreeStartTween.enabled = false;
        guideFourStartTween.enabled = false;
        guideFiveStartTween.enabled = false;
    }
    //展示
    public void ShowGuidePanel(EGuide_Code guideCode)
    {
        // Five_End selects the fifth panel; any other code leaves every panel as it is.
        switch (guideCode)
        {
            case EGuide_Code.One_Start:
                guideOneStartTween.enabled = true;
                guideOneStartTween.PlayForward();
                break;
            case EGuide_Code.Two_Start:
                guideTwoStartTween.enabled = true;
                guideTwoStartTween.PlayForward();
                break;
            case EGuide_Code.Three_Start:
                guideThreeStartTween.enabled = true;
                guideThreeStartTween.PlayForward();
                break;
            case EGuide_Code.Four_Start:
                guideFourStartTween.enabled = true;
                guideFourStartTween.PlayForward();
                break;
            case EGuide_Code.Five_End:
                guideFiveStartTween.enabled = true;
                guideFiveStartTween.PlayForward();
                break;
        }
    }
    //隐藏！//
    public void HidenGuidePanel()
    {
        // All five play in reverse, including panels that were never shown.
        guideOneStartTween.PlayReverse();
        guideTwoStartTween.PlayReverse();
        guideThreeStartTween.PlayReverse();
        guideFourStartTween.PlayReverse();
        guideFiveStartTween.PlayReverse();
    }


    public void HidenGuidePanel(EGuide_Code code)
    {
        switch (code)
        {
            case EGuide_Code.One_Start:
                guideOneStartTween.PlayReverse();
                break;
            case EGuide_Code.Two_Start:
                guideTwoStartTween.PlayReverse();
                break;
            case EGuide_Code.Three_Start:
                guideThreeStartTween.PlayReverse();
                break;
            case EGuide_Code.Four_Start:
                guideFourStartTween.PlayReverse();
                break;
            case EGuide_Code.Five_End:
                guideFiveStartTween.PlayReverse();
                break;
            default:
                break;
        }
    }
    //点击确定开始游戏!//
    public void OnGuideBtnClick()
    {
        Debug.Log("新手引导界面点击");
        HidenGuidePanel();
        battleManager.GameState = EGameState.GameBattle;
    }
    //结束界面点击

    public void OnGuideFiveBtnClick()
    {
        Debug.Log("新手引导界面点击");
        HidenGuidePanel();
        // Unlike OnGuideBtnClick, this sets PlayInsti rather than GameBattle.
        battleManager.GameState = EGameState.PlayInsti;
    }
}
