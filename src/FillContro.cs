/*
 * Drains a UISprite's fillAmount from 1 to 0 over fillTime seconds of scaled time once
 * ShowFillAnimation is called. For example, with fillTime 5, the fill reads 0.6 after 2 seconds.
 */
using UnityEngine;

public class FillContro : MonoBehaviour
{
    public float fillTime = 5f;
    UISprite fillSprite;
    float fillFrameCounter = 0f;
    private bool showFillAnim = false;

    private void Awake()
    {
        fillSprite = GetComponent<UISprite>();
    }

    public void ShowFillAnimation()
    {
        showFillAnim = true;
        // The counter and fill restart from full, so a call during a running drain restarts it
        // from the beginning.
        ReserFillParms();
    }

    private void ReserFillParms()
    {
        fillSprite.fillAmount = 1;
        fillFrameCounter = 0;
    }

    private void Update()
    {
        if (showFillAnim)
        {
            fillFrameCounter += Time.deltaTime;
            fillSprite.fillAmount = (fillTime - fillFrameCounter) / fillTime;
        }
        // The check runs after the fill is written, so the frame that passes fillTime still
        // updates the fill. The counter then stays where it stopped until the next
        // ShowFillAnimation resets it.
        if (fillFrameCounter>=fillTime)
        {
            showFillAnim = false;
        }
    }
}
