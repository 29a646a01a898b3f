/*
 * Runs the car selection panel: a scroll view of ten cars that snaps to the nearest car after each
 * drag, shows owned cars normally and others as shadows, and offers either OK or Buy for the
 * selected one. Ownership, cost and coins live on GamePoorManager, whose CarPool entry for a car
 * equals PARAMS_ONE when owned. Buying writes that state, spends coins and raises the next price
 * before the buttons and car art are refreshed.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;
using Spine.Unity.Examples;

public class CarPoolPanelContro : MonoBehaviour
{
    public BattleSkinManager skinManager;

    private UIScrollView carScorollView;
    private UIButton okBtn;
    private UIButton buyBtn;
    private UIButton quitBtn;
    private UILabel costLabel;
    private UILabel carNumberLabel;
    private SkeletonAnimation[] animations;
    private ParticleController[] particleControllers;
    private const int carNumber = 10;
    private float initScorllX = 1110f;
    /// <summary>
    /// Target scroll x for each car cell, filled once by CaculatePosX.
    /// </summary>
    private float[] carCellPosXArray = new float[carNumber];
    private int currentIndex = (int)GamePoorManager.PARAMS_ZERO;
    /// <summary>
    /// True while no drag is in progress; Update snaps the scroll view only then, so snapping never
    /// fights a drag.
    /// </summary>
    private bool isFinished = true;

    void Awake()
    {
        carScorollView = transform.Find("Sprite-CarBg/Scroll View").GetComponent<UIScrollView>();
        animations = carScorollView.GetComponentsInChildren<SkeletonAnimation>();
        particleControllers = carScorollView.GetComponentsInChildren<ParticleController>();
        okBtn = transform.Find("Button-Ok").GetComponent<UIButton>();
        buyBtn = transform.Find("Button-Buy").GetComponent<UIButton>();
        quitBtn = transform.Find("Button-Quit").GetComponent<UIButton>();
        carNumberLabel = transform.Find("Container-Upper/Sprite/Label-CarNumber").GetComponent<UILabel>();
        costLabel = buyBtn.GetComponentInChildren<UILabel>();
        // Buy stays hidden until FlushBtnStateShow decides which button the selected car needs.
        buyBtn.gameObject.SetActive(false);

        okBtn.onClick.Add(new EventDelegate(OKBtnClick));
        buyBtn.onClick.Add(new EventDelegate(BuyBtnClick));
        quitBtn.onClick.Add(new EventDelegate(QuitClick));
        carScorollView.onDragFinished += OnDragFinished;
        carScorollView.onDragStarted += onDragStart;
    }

    private void Start()
    {
        // Cell positions are read from the scroll view's starting position, before anything moves
        // it.
        CaculatePosX();
        HidenPanel();
        FlushCars();
    }

    private void FlushCars()
    {
        for (int i = 0; i < carNumber; i++)
        {
            // Animations and CarPool are indexed in the same order, so both must hold at least ten
            // entries.
            if (GamePoorManager._instance.CarPool[i] == (int)GamePoorManager.PARAMS_ONE)
            {
                animations[i].AnimationName = "set_nor";
            }
            else
            {
                animations[i].AnimationName = "set_shadow";
            }
        }
        carNumberLabel.text = GamePoorManager._instance.GetCarNumber() + "/" + carNumber;
    }

    private void CaculatePosX()
    {
        carCellPosXArray[(int)GamePoorManager.PARAMS_ZERO] = carScorollView.transform.localPosition.x;
        for (int i = (int)GamePoorManager.PARAMS_ZERO + (int)GamePoorManager.PARAMS_ONE; i < carNumber; i++)
        {
            // Each later cell is PARAMS_HUNDRED*PARAMS_THREE further left than the one before it,
            // measured from the first.
            carCellPosXArray[i] = carScorollView.transform.localPosition.x - GamePoorManager.PARAMS_HUNDRED * GamePoorManager.PARAMS_THREE * i;
        }
    }

    private void onDragStart()
    {
        isFinished = false;
    }

    private void OnDragFinished()
    {
        // Picks the cell whose x is closest to the current scroll x; with the strict comparison a
        // tie keeps the lower index.
        float minDist = GamePoorManager.PARAMS_THOUSAND * GamePoorManager.PARAMS_TEN;
        for (int i = (int)GamePoorManager.PARAMS_ZERO; i < carNumber; i++)
        {
            float dist = Mathf.Abs(carCellPosXArray[i] - carScorollView.transform.localPosition.x);
            if (dist < minDist)
            {
                minDist = dist;
                currentIndex = i;
            }
        }
        isFinished = true;
        if (isFinished)
        {
            FlushBtnStateShow();
        }

    }

    void Update()
    {

        if (isFinished)
        {
            Vector2 pos = carScorollView.transform.localPosition;
            // Moves a fraction of the remaining gap each frame, so the view eases in and slows as
            // it nears the cell.
            pos.x = Mathf.Lerp(pos.x, carCellPosXArray[currentIndex], Time.deltaTime * GamePoorManager.PARAMS_TEN);
            carScorollView.transform.localPosition = pos;
        }
    }

    public void ShowPanel()
    {
        gameObject.SetActive(true);
        FlushCars();
    }

    public void HidenPanel()
    {
        gameObject.SetActive(false);
    }

    private void OKBtnClick()
    {
        GamePoorManager._instance.CarIndex = currentIndex;
        skinManager.SpawnNormalCar(GamePoorManager._instance.CarIndex);
        HidenPanel();
    }

    private void BuyBtnClick()
    {
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.CarCost))
        {
            GamePoorManager._instance.SaveCarUnLock(currentIndex);
            GamePoorManager._instance.CarPool[currentIndex] = (int)GamePoorManager.PARAMS_ONE;
            GamePoorManager._instance.ReduceCoin(GamePoorManager._instance.CarCost);
            // Each purchase multiplies the next car's price by PARAMS_TWO.
            GamePoorManager._instance.CarCost = GamePoorManager.PARAMS_TWO * GamePoorManager._instance.CarCost;
            particleControllers[currentIndex - 1].ShowEffect();
            AndroidCallHelper._instance.LogEvent("buy_car", currentIndex + "|" + GamePoorManager._instance.GetCarNumber());
        }

        // Whether or not the purchase went through, the buttons and car art are refreshed here.
        FlushBtnStateShow();
        FlushCars();
    }

    public void FlushBtnStateShow()
    {
        int state = GamePoorManager._instance.CarPool[currentIndex];
        if (state == (int)GamePoorManager.PARAMS_ONE)
        {
            ShowOkBtn();
            HidenBuyBtn();
        }
        else
        {
            ShowBuyBtn();
            HidenOkBtn();
        }
    }

    private void HidenOkBtn()
    {
        okBtn.gameObject.SetActive(false);
    }

    private void ShowOkBtn()
    {
        okBtn.gameObject.SetActive(true);
    }

    private void HidenBuyBtn()
    {
        buyBtn.gameObject.SetActive(false);
    }

    private void ShowBuyBtn()
    {

        // The cost label is refreshed each time Buy is shown, so it reflects the latest price.
        costLabel.text = GamePoorManager.GetNumberToString(GamePoorManager._instance.CarCost);
        buyBtn.gameObject.SetActive(true);
    }

    private void QuitClick()
    {
        HidenPanel();
    }

}
