/// <summary>
/// 游戏流程状态
/// </summary>
public enum EGameState
{
    /// <summary>
    /// 1.游戏开始-加载数据初始化界面
    /// </summary>
    GameStart = 0,

    /// <summary>
    /// 2.游戏引导教程-开始
    /// </summary>
    GameGuideStart = 1,

    /// <summary>
    /// 3.游戏准备-初始化所有数据信息
    /// </summary>
    GamePre = 2,

    /// <summary>
    /// 4.游戏战斗
    /// </summary>
    GameBattle = 3,

    /// <summary>
    /// 5.游戏胜利
    /// </summary>
    GameWin = 4,

    /// <summary>
    /// 6.游戏失败
    /// </summary>
    GameLose = 5,

    /// <summary>
    /// 7.游戏引导五-结束
    /// </summary>
    GameGuideEnd = 6,

    /// <summary>
    /// 7.游戏暂停
    /// </summary>
    GamePause = 7,

    /// <summary>
    /// 8.游戏插入界面
    /// </summary>
    PlayInsti = 8,

    /// <summary>
    /// 9.重新开始
    /// </summary>
    ReGame = 9,

    /// <summary>
    /// 10.延时
    /// </summary>
    Delay = 10,

    /// <summary>
    /// 11.匹配中
    /// </summary>
    GameMatching = 11
}
