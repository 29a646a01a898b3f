/*
 * Plays a group of particle systems as one effect and, for some effect types, hands the object
 * back to GamePoorManager once the effect's duration has passed. Awake caches the systems, and
 * ShowEffect, HidenEffect and SetParticleColor all act on that cached set. ShowEffect schedules
 * SaveEffect by name through Invoke.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour
{
    /// <summary>
    /// particleType decides both whether Start switches the object off and which GamePoorManager
    /// method SaveEffect calls.
    /// </summary>
    public EParticleType particleType;
    /// <summary>
    /// GetComponentsInChildren also includes a ParticleSystem on this object itself, and by default
    /// skips ones on inactive children.
    /// </summary>
    private ParticleSystem[] particleSystems;
    private float durationTime;

    private void Awake()
    {
        particleSystems = GetComponentsInChildren<ParticleSystem>();
    }

    public void ShowEffect()
    {
        // The delay is the first cached system's duration plus 0.5 s, so a 2 s duration gives 2.5
        // s before SaveEffect. Other systems' durations are ignored, and at least one system must
        // be cached.
        durationTime = particleSystems[0].main.duration+0.5f;

        for (int i = 0; i < particleSystems.Length; i++)
        {
            particleSystems[i].gameObject.SetActive(true);
            particleSystems[i].Play();
        }
        // The target is named by string, so renaming SaveEffect breaks this call without a compile
        // error.
        Invoke("SaveEffect", durationTime);
    }
    public void HidenEffect()
    {
        for (int i = 0; i < particleSystems.Length; i++)
        {
            particleSystems[i].gameObject.SetActive(false);
            particleSystems[i].Stop();
        }
    }
    private void Start()
    {
        // Awake has already cached the systems by this point, and these six types then switch the
        // whole object off at startup.
        if (particleType == EParticleType.UseMoney_Particle || particleType == EParticleType.FireWork_Particle
           || particleType == EParticleType.MoneyBoom_Particle || particleType == EParticleType.Upgrade_Particle
           || particleType == EParticleType.Match_Particle || particleType == EParticleType.GoodThing_Particle)
        {
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 设置颜色
    /// </summary>
    public void SetParticleColor(Color32 color)
    {
        for (int i = 0; i < particleSystems.Length; i++)
        {
            // Each system is also started by Play, so setting the color shows the effect as well.
            particleSystems[i].startColor = color;
            particleSystems[i].Play();
        }
    }
    public void SetParticleSize(EStoneType stoneType)
    {
        // Any EStoneType not listed here leaves the current scale unchanged.
        switch (stoneType)
        {
            case EStoneType.E_Huge:
                transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                break;
            case EStoneType.E_Large:
                transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                break;
            case EStoneType.E_Center:
                transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                break;
            case EStoneType.E_Small:
                transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                break;
        }
    }
    public void SetParticleImage(Texture texture)
    {
        // Using .material gives this Renderer its own material instance before the texture is set.
        GetComponent<Renderer>().material.SetTexture("_MainTex", texture);
    }

    private void SaveEffect()
    {
        // Only these five types are passed back to GamePoorManager. Any other type, including the
        // six switched off in Start, stays where it is after playing.
        switch (particleType){
            case EParticleType.Hit_Particle:
                SaveHitEffect();
                break;
            case EParticleType.Explode_Particle:
                SaveExplodeEffect();
                break;
            case EParticleType.Money_Particle:
                SaveMoneyEffect();
                break;
            case EParticleType.Dust_particle:
                SaveDustEffect();
                break;
            case EParticleType.GunFire_Particle:
                SaveGunFireEffect();
                break;
        }
    }
    private void SaveHitEffect()
    {
        GamePoorManager._instance.SaveHitEffectParticle(transform);
    }
    private void SaveExplodeEffect()
    {
        GamePoorManager._instance.SaveExplodeEffectParticle(transform);
    }
    private void SaveMoneyEffect()
    {
        GamePoorManager._instance.SaveMoneyEffect( transform);
    }
    private void SaveDustEffect()
    {
        GamePoorManager._instance.SaveDustEffect(transform);
    }
    private void SaveGunFireEffect()
    {
        GamePoorManager._instance.SaveFireEffect(transform);
    }
}
