/*
 * Slides the main running panel in and out by playing its TweenPosition forward or in reverse.
 */
using UnityEngine;

public class MainRunPanelUIController :MonoBehaviour {
    private TweenPosition moveTween;

    private void Awake() {
        moveTween = GetComponent<TweenPosition>();
    }

    public void MoveOut() {
        moveTween.PlayReverse();
    }

    public void MoveIn() {
        moveTween.PlayForward();
    }
}
