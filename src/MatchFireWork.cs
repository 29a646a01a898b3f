/*
 * Keeps this object on the scene object named Emit-Pos. After ShowEffect, it spawns copies of
 * matchController there and plays every particle system inside them.
 */
using UnityEngine;

public class MatchFireWork : MonoBehaviour {
    public GameObject matchController;
    Transform playerFirePos;

    bool canShowEffect;//  是否展示特效
    int showTime;//已经展示的调试数量
    float Timer;

    void Update()
    {
        if (playerFirePos != null)
        {
            transform.position = playerFirePos.position;
            if (canShowEffect)
            {
                // showTime sits at 10 whenever no effect is pending, so one ShowEffect call passes
                // this check once: after 0.2 s Fire raises it to 11, the next frame clears
                // canShowEffect, and the frame after resets it to 10, giving a single spawn.
                if (showTime <= 10)
                {
                    Timer += Time.deltaTime;
                    if(Timer>=0.2f)
                    {
                        Fire();
                    }
                }
                else
                {
                    canShowEffect = false;
                }
            }
            else
            {
                showTime = 10;
            }
           


        }
        else
        {
            playerFirePos = GameObject.Find("Emit-Pos")?.transform;
        }
    }

    public void ShowEffect()
    {
        canShowEffect = true;
    }
    private void Fire()
    {
       GameObject go = Instantiate(matchController, transform.position, Quaternion.Euler(-90, 0, 0));
        ParticleSystem[] particles = go.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Play();
        }
        showTime++;
        Timer = 0;
    }
}
