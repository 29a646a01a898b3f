using UnityEngine;

/// <summary>
/// 子弹管理: paces the car's recoil while it shoots and emits a bullet each time the recoil comes
/// back (CarBodyContro sends "EmitingBullets" up to PlayerController, which calls EmitingBullets).
/// Sits on the battle controller beside BattleManager.
/// </summary>
public class BulletManager : MonoBehaviour
{
    private BattleManager battleManager;
    private Animator playerAnimator;
    private CarBodyContro carBody;
    private float nextFireTime;

    void Awake()
    {
        battleManager = GetComponent<BattleManager>();
    }

    void Update()
    {
        // PlayerController sets "shoot" while the finger is down and firing is allowed.
        if (PlayerIsVailed() && PlayerAnimator.GetBool("shoot"))
        {
            if (Time.time >= nextFireTime)
            {
                nextFireTime = Time.time + 1f / GamePoorManager._instance.BulletNumberPerSecond;
                CarBody.PlayFireAnimation(Player.fireAnimDurationTime);
            }
        }
    }

    public void EmitingBullets()
    {
        Transform emitPos = Player.transform.Find("Emit-Pos");
        int damage = (int)(GamePoorManager._instance.BulletDamage * GamePoorManager.PARAMS_TEN);

        Bullet bullet = GamePoorManager._instance.GetBullet();
        bullet.transform.position = emitPos.position;
        bullet.SetBulletInfo(new BulletInfo(this, damage, emitPos.position.x));

        // 枪口火焰
        Transform fireEffect = GamePoorManager._instance.GetFireEffect();
        fireEffect.position = emitPos.position;
        fireEffect.GetComponent<ParticleController>().ShowEffect();
    }

    /// <summary>
    /// A car exists and the battle is in a state in which PlayerController acts.
    /// </summary>
    public bool PlayerIsVailed()
    {
        if (Player == null)
        {
            return false;
        }
        EGameState state = battleManager.GameState;
        return state == EGameState.GameBattle || state == EGameState.GameWin
            || state == EGameState.GamePre || state == EGameState.GameGuideStart;
    }

    // The car, as BattleManager finds it.
    private PlayerController Player
    {
        get { return battleManager.Player; }
    }

    // The car's parts are looked up again once the car they came from is destroyed.
    private Animator PlayerAnimator
    {
        get
        {
            if (playerAnimator == null)
            {
                playerAnimator = Player.GetComponent<Animator>();
            }
            return playerAnimator;
        }
    }

    private CarBodyContro CarBody
    {
        get
        {
            if (carBody == null)
            {
                carBody = Player.GetComponentInChildren<CarBodyContro>();
            }
            return carBody;
        }
    }
}
