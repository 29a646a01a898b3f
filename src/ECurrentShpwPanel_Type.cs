/// <summary>
/// Numbering starts at 1, so default(ECurrentShpwPanel_Type) is 0 and matches no member.
/// </summary>
public enum ECurrentShpwPanel_Type
{
    // 速度的面板
    SpeedPanel = 1,

        // 伤害的面板
        DamagePanel = 2,

        // 在线时间
        OnLine = 3,

        // 离线时间
        OffLine = 4
}
