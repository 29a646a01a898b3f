// Stand-in for NGUI's UILabel: a widget that keeps the text it shows.
public class UILabel : UIWidget
{
    private string mText = "";

    /// <summary>The shown text; null is kept as an empty string, as NGUI does.</summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }
}
