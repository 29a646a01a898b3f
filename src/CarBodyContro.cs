/*
 * Plays a recoil on the car body: it dips 0.2 below its start height in half the given time,
 * returns in the same time, then sends EmitingBullets up the hierarchy.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CarBodyContro : MonoBehaviour
{
    private const float pingPongOffset = -0.2f;
    private float initPosY;
    private float duration;
    void Start()
    {
        initPosY = transform.localPosition.y;
    }

    public void PlayFireAnimation(float durationTime)
    {
        duration = durationTime * GamePoorManager.PARAMS_HALF;

        transform.DOLocalMoveY(initPosY + pingPongOffset, duration).onComplete += PlayBack;
    }

    private void PlayBack()
    {
        transform.DOLocalMoveY(initPosY, duration);
        SendMessageUpwards("EmitingBullets");
    }
}
