// Stand-in for NGUI's UIButtonColor: the base of UIButton, keeping the button's visual state.
// No colors are tweened; the state is kept for the scripts and the host to read.
public class UIButtonColor : UIWidgetContainer
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    /// <summary>The visual state last set.</summary>
    public State state { get; set; }

    /// <summary>Sets the visual state; instant only matters for the color fade NGUI would run.</summary>
    public virtual void SetState(State state, bool instant)
    {
        this.state = state;
    }
}
