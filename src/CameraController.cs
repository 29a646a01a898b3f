/*
 * Shakes the main camera after a stone hit. Shaking picks a strength from the stone size, and
 * LateUpdate then jitters the camera randomly around its start position, with an amplitude that
 * fades to zero. Whenever no shake is running, the camera is put back to the start position every
 * frame.
 */
using DG.Tweening;
using System;
using UnityEngine;


public class CameraController : MonoBehaviour
{
    public static CameraController _instance = null;
    Vector3 shakeDir = new Vector3(GamePoorManager.PARAMS_UNIT, GamePoorManager.PARAMS_UNIT, 0);
    float currentTime;
    float totalTime;
    float shakeTime = 0.1f;
    Vector3 startPos;

    void Awake()
    {
        if (_instance == null)
        {
            // Only the first instance becomes _instance; later ones keep running but are not
            // reachable through it.
            _instance = this;
        }
        startPos = transform.position;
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

        // Strength doubles as duration in seconds, e.g. E_Large gives a 0.075 offset that fades
        // over 0.075 s; a stone type not listed leaves both at zero, so the next UpdateShake just
        // calls Stop.
        shakeTime = unitShakeStrength;
        totalTime = shakeTime;
        currentTime = shakeTime;
    }


    void Stop()
    {
        currentTime = 0;
        totalTime = 0;
        Camera.main.transform.position = startPos;
    }

    public void UpdateShake()
    {
        if (currentTime > 0 && totalTime > 0)
        {
            float factor = currentTime / totalTime;

            Vector3 pos = startPos;
            pos.x += UnityEngine.Random.Range(-Mathf.Abs(shakeDir.x) * factor, Mathf.Abs(shakeDir.x) * factor);
            pos.y += UnityEngine.Random.Range(-Mathf.Abs(shakeDir.y) * factor, Mathf.Abs(shakeDir.y) * factor);

            // 原始位置-震動強度-當前震動時間，趨近於原始位置。
            pos.z = transform.position.z;
            // Offsets are taken around the camera's start point, which Stop restores.
            Camera.main.transform.position = pos;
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
