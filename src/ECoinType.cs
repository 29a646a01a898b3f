/// <summary>
/// Values are fixed explicitly, so members can be reordered without changing their numbers.
/// </summary>
public enum ECoinType
{
    /// <summary>
    /// 0 is also the default, so an unset coin type reads as this one.
    /// </summary>
    E_CoinType_A = 0,//钞票

    E_CoinType_B = 1,//金币

    E_CoinType_C = 2,//星币

    E_CoinType_D = 3,//月币

    // 变种的星币
    E_CoinType_E = 4

}
