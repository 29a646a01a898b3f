using UnityEngine;

public class ScoreContro : MonoBehaviour {

    private const float SCALE_FACTORY=0.0575f;
    private const int ANIM_PLAY_FRAMES = 4;
    private UILabel scoreText;
    private int currentAnimFrame;

    private void Awake()
    {
        scoreText=GetComponent<UILabel>();
    }

    private void Update()
    {
        ShowScoreScaleAnim();
    }

    public void UpdateScore(long scoreToSet) {
        scoreText.text = scoreToSet.ToString();
        ShowScaleAnim();
    }

    /// <summary>
    /// Starts only when no pulse is running (counter below zero). Updates during a pulse only
    /// change the text.
    /// </summary>
    public void ShowScaleAnim() {
        if (currentAnimFrame < 0) {
            scoreText.transform.localScale =Vector2.one+new Vector2(SCALE_FACTORY,SCALE_FACTORY);
            currentAnimFrame = ANIM_PLAY_FRAMES;
        }
    }

    private void ShowScoreScaleAnim() {
        currentAnimFrame--;
        if (currentAnimFrame > 0) {
            // After a restart to 4, Update lowers the counter to 3, 2 and 1, giving scales of
            // 1.115, 1.1725 and 1.23. At 0 the scale goes back to 1; below 0 it is left alone.
            scoreText.transform.localScale=new Vector2(1f+SCALE_FACTORY*(ANIM_PLAY_FRAMES-currentAnimFrame+1),1f+SCALE_FACTORY*(ANIM_PLAY_FRAMES-currentAnimFrame+1)); 
        } else if (currentAnimFrame == 0) {
            scoreText.transform.localScale = Vector3.one;
        }
    }

}
