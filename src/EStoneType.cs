// 石头类型
public enum EStoneType
{
    // 小石头
    E_Small,

        // 中型石头
        E_Center,

        // 大型石头
        E_Large,

        // 巨大的石头
        E_Huge
}
