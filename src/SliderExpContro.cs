/*
 * Shows a 0 to 1 value on a UIProgressBar, with a percent label that is looked up in Start.
 */
using UnityEngine;

public class SliderExpContro : MonoBehaviour {

    private UIProgressBar sliderExp;
    private UILabel percentlabel;

    private void Awake()
    {
        sliderExp=GetComponent<UIProgressBar>();
    }

    // Use this for initialization
    void Start () {
        percentlabel=transform.Find("Label-PercentValue").GetComponent<UILabel>();
	}

    public void UpdateSlider(float value) {
        // Zero clears the label. Other values are truncated, so 0.256 shows "25%".
        if (value == 0) { percentlabel.text = string.Empty; } else {
            percentlabel.text = (int)(value * 100) + "%";
        }
        sliderExp.value = value;
    }
}
