/// <summary>
///  游戏引导界面-索引标记
/// </summary>
public enum EGuidePanel_Page
{
    // 页码01
    Page_One = 0,

        // 页码02
        Page_Two = 1,

        // 页码三
        PageThree = 2,

        // 页码四
        PageFour = 3

}
