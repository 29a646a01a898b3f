/// <summary>
///  游戏指导
/// </summary>
public enum EGuide_Code
{             
    // 开始1
    One_Start = 0,

    // 开始2
    Two_Start = 1,

    // 开始3
    Three_Start = 2,

    // 开始4
    Four_Start = 3,

    // 结束5
    Five_End = 4,

}
