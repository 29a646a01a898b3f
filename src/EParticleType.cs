/// <summary>
///  特效类型
/// </summary>
public enum EParticleType
{
    // 击中特效
    Hit_Particle = 0,

        // 爆炸特效
        Explode_Particle = 1,

        // 飘钱特效
        Money_Particle = 2,

        // 枪口火焰
        GunFire_Particle = 3,

        // 用钱特效
        UseMoney_Particle = 4,

        // 购买烟花
        FireWork_Particle = 5,

        // 灰尘特效
        Dust_particle = 6,

        // 飘钱爆炸
        MoneyBoom_Particle = 7,

        // 升级成功特效
        Upgrade_Particle = 8,

        // 好东西特效
        GoodThing_Particle = 9,

        // 彩带特效
        ColorTail_Particle = 10,

        // 匹配特效
        Match_Particle = 11,

        // 二连击
        Combo_2_Particle = 12,

        // 三连击
        Combo_3_Particle = 13
}
