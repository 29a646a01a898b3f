using DG.Tweening;
using UnityEngine;

public class CloudMove : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PingPongMove();
    }

    public void PingPongMove()
    {
        // Drifts up to 5 units either way over 10 to 25 s, then starts again from where it
        // stopped.
        transform.DOMoveX(transform.position.x + Random.Range(-5f, 5f), Random.Range(10f, 25f)).SetEase(Ease.Linear)
        .onComplete += PingPongMove;

    }
}
