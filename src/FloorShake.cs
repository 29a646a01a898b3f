/*
 * Shakes the floor on a stone hit with the same size-to-strength table as the camera shake, but
 * each frame's random offset is added onto the current local position, so the floor drifts rather
 * than jittering around a fixed point. When no shake runs, Stop eases it back toward local (0,
 * -0.55, 0) a little each frame.
 */
using UnityEngine;

public class FloorShake : MonoBehaviour
{
    public static FloorShake instance;
    Vector3 shakeDir = new Vector3(GamePoorManager.PARAMS_UNIT, GamePoorManager.PARAMS_UNIT, 0f);
    float currentTime;
    float totalTime;
    float shakeTime = 0.1f;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void Shaking(EStoneType eStoneType)
    {
        float unitShakeStrength = 0;

        switch (eStoneType)
        {
            case EStoneType.E_Small:
                unitShakeStrength = 0.035f;
                break;

            case EStoneType.E_Center:
                unitShakeStrength = 0.055f;
                break;

            case EStoneType.E_Large:
                unitShakeStrength = 0.075f;
                break;

            case EStoneType.E_Huge:
                unitShakeStrength = 0.092f;
                break;
        }

        shakeDir = new Vector3(unitShakeStrength, unitShakeStrength, 0);

        // Strength also sets the duration in seconds; an unlisted stone type gives zero and goes
        // straight to Stop.
        shakeTime = unitShakeStrength;
        totalTime = shakeTime;
        currentTime = shakeTime;
    }


    void Stop()
    {
        currentTime = 0;
        totalTime = 0;

        // Moves a fraction deltaTime*PARAMS_FIVE of the remaining gap per frame, so the return is
        // gradual.
        transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(GamePoorManager.PARAMS_ZERO, -0.55f, GamePoorManager.PARAMS_ZERO), Time.deltaTime * GamePoorManager.PARAMS_FIVE);
    }

    public void UpdateShake()
    {
        if (currentTime > 0 && totalTime > 0)
        {
            float factor = currentTime / totalTime;

            Vector3 pos = Vector3.zero;
            pos.x = UnityEngine.Random.Range(-Mathf.Abs(shakeDir.x) * factor, Mathf.Abs(shakeDir.x) * factor);
            pos.y = UnityEngine.Random.Range(-Mathf.Abs(shakeDir.y) * factor, Mathf.Abs(shakeDir.y) * factor);

            transform.localPosition = transform.localPosition + pos;
            currentTime -= Time.deltaTime;
        }
        else
        {
            Stop();
        }
    }

    private void LateUpdate()
    {
        UpdateShake();
    }
}
