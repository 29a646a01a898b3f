// Stand-in for NGUI's UISlider: a progress bar the player could drag; here it only keeps its value.
public class UISlider : UIProgressBar
{
}
