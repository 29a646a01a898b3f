using UnityEngine;

/// <summary>
/// 战斗管理: the battle's state, score, coins and revivals, on the object tagged
/// GamePoorManager.TAG_BATTLE_CONTROLLER. The panels it drives are set in the scene.
/// </summary>
public class BattleManager : MonoBehaviour
{
    public OffLineCoinShowPanel offLineCoinShowPanel;
    public MainUpperUIController mainUpperUIController;
    public MainRunPanelUIController mainRunPanelUIController;
    public BattleUpgradePanelController battleUpgradePanelController;
    public BattleUpperUIController battleUpperUIController;
    public CoinPanelContro coinPanelContro;
    public LosePanelController losePanelController;

    private EGameState gameState = EGameState.GameStart;
    private int score;
    private int lvCoin;
    private int revivalTime;
    // 关卡进度 0 到 1
    private float levelProgress;
    private PlayerController player;

    void Start()
    {
        int offLineCoin = GamePoorManager._instance.GetOffLineCoin();
        if (offLineCoin > 0)
        {
            offLineCoinShowPanel.ShowPanel(offLineCoin);
        }
    }

    void Update()
    {
        // A press on the play area starts the battle.
        if (gameState == EGameState.GameStart && Player != null && Player.isClickDown())
        {
            StartBattle();
        }
    }

    private void StartBattle()
    {
        gameState = EGameState.GameBattle;
        mainUpperUIController.MoveUp();
        mainRunPanelUIController.MoveOut();
        battleUpgradePanelController.MoveOut();
        battleUpperUIController.ShowPanel();
        battleUpperUIController.SetLvIndex(GamePoorManager._instance.CurrentLevelIndex + 1);
    }

    /// <summary>
    /// n coins picked up, times the online gain, rounded.
    /// </summary>
    public void UpdateCoin(int number)
    {
        int coin = Mathf.RoundToInt(number * GamePoorManager._instance.OnLineCoinGainDegreen);
        lvCoin += coin;
        GamePoorManager._instance.AddCoin(coin);
        coinPanelContro.UpdateCoin(GamePoorManager._instance.PlayerCoinNumber);
    }

    public int GetWatchAdGainCoin()
    {
        return lvCoin;
    }

    public void Revival()
    {
        revivalTime++;
        Time.timeScale = 1;
        Player.SetInvincible();
        gameState = EGameState.GameBattle;
    }

    public void ShowOverPage()
    {
        gameState = EGameState.GameLose;
        GamePoorManager._instance.CurreltLvDieNumber += 1;
        losePanelController.UpdateLosePanel(score, GamePoorManager._instance.BestScore,
            GamePoorManager._instance.CurrentLevelIndex + 1, levelProgress);
        losePanelController.ShowPanel();
    }

    public EGameState GameState
    {
        get { return gameState; }
        set { gameState = value; }
    }

    public int Score
    {
        get { return score; }
    }

    public int LvCoin
    {
        get { return lvCoin; }
    }

    public int RevivalTime
    {
        get { return revivalTime; }
    }

    /// <summary>
    /// Looked up by tag when needed, and again once the car is destroyed (BattleSkinManager
    /// respawns it). Null while there is no car.
    /// </summary>
    public PlayerController Player
    {
        get
        {
            if (player == null)
            {
                GameObject playerObject = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_PLAYER);
                if (playerObject != null)
                {
                    player = playerObject.GetComponent<PlayerController>();
                }
            }
            return player;
        }
    }
}
