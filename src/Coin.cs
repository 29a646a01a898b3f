/*
 * A dropped coin: on start it gets a value from its type and a random launch, its bounces are
 * damped, it starts blinking after 5 seconds and returns itself to GamePoorManager's pool after 8.
 * RecycleThis resets its timers and visibility so a pooled coin can run the same cycle again.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public ECoinType coinType;
    /// <summary>
    /// Stays zero until Start sets it, and stays zero for any coin type the switch does not list.
    /// </summary>
    int coinNumber = (int)GamePoorManager.PARAMS_ZERO;

    private Rigidbody2D _rb2d;
    private SpriteRenderer spriteRenderer;

    float timeSpentInvincible = 0;
    float recycleTime = 8.0f;
    float recycletimer = 0;
    public Texture particleImage;
    bool isInvincible = true;
    bool willFly = false;

    void Awake()
    {
        _rb2d = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Start()
    {

        switch (coinType)
        {
            case ECoinType.E_CoinType_A:
                coinNumber = (int)GamePoorManager.PARAMS_ONE;
                break;

            case ECoinType.E_CoinType_B:
                coinNumber = (int)(GamePoorManager.PARAMS_ONE * GamePoorManager.PARAMS_FIVE);
                break;

            case ECoinType.E_CoinType_C:
                coinNumber = (int)(GamePoorManager.PARAMS_TWO * GamePoorManager.PARAMS_FIVE);
                break;

            case ECoinType.E_CoinType_D:
                coinNumber = (int)(GamePoorManager.PARAMS_TEN * GamePoorManager.PARAMS_FIVE);
                break;

            case ECoinType.E_CoinType_E:
                coinNumber = (int)GamePoorManager.PARAMS_HUNDRED;
                break;
        }

        AddRandomVelocity();
    }

    public void AddRandomVelocity()
    {
        // The sign of the horizontal launch is a random choice; the x magnitude is 1.0 to 2.3 and
        // y lies between PARAMS_TWO and PARAMS_THREE.
        bool isNegative = UnityEngine.Random.Range(-GamePoorManager.PARAMS_TWO, GamePoorManager.PARAMS_TWO) <= (int)GamePoorManager.PARAMS_ZERO;
        float xVelocity = UnityEngine.Random.Range(1.0f, 2.3f);
        float yVelocity = UnityEngine.Random.Range((float)GamePoorManager.PARAMS_TWO, GamePoorManager.PARAMS_THREE);

        if (isNegative)
        {
            xVelocity = GamePoorManager.PARAMS_MINUS_ONE * xVelocity;
        }

        _rb2d.velocity = new Vector2(xVelocity, yVelocity);
    }

    public int GetCoinNumber()
    {
        return coinNumber;
    }

    void Update()
    {
        // Timeline per life: nothing until 5 seconds, blinking from 5 to 8, recycled at 8 or
        // later.
        if (recycletimer >= recycleTime)
        {
            RecycleThis();
        }
        else if (recycletimer >= 5.0f)
        {
            ShowFlash();
        }
        recycletimer += Time.deltaTime;
    }

    public void RecycleThis()
    {
        // Timers and the flash are reset before pooling, so a reused coin shows and starts its
        // timing again.
        recycletimer = GamePoorManager.PARAMS_ZERO;
        timeSpentInvincible = GamePoorManager.PARAMS_ZERO;
        isInvincible = true;
        spriteRenderer.enabled = true;
        GamePoorManager._instance.SaveCoinToPoor(gameObject);

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Each hit keeps 70% of horizontal speed and scales vertical speed by
        // PARAMS_THREE/PARAMS_TEN, so bounces die out; e.g. x 2.0 becomes 1.4.
        _rb2d.velocity = new Vector2(_rb2d.velocity.x * 0.7f, _rb2d.velocity.y * GamePoorManager.PARAMS_THREE / GamePoorManager.PARAMS_TEN);
    }

    private void ShowFlash()
    {
        if (isInvincible)
        {
            timeSpentInvincible += Time.deltaTime;

            // Blinking lasts PARAMS_THREE seconds of accumulated flash time, after which the
            // sprite is left visible and isInvincible stops further blinking until RecycleThis.
            if (timeSpentInvincible < GamePoorManager.PARAMS_THREE)
            {
                float remainder = timeSpentInvincible % (GamePoorManager.PARAMS_THREE / GamePoorManager.PARAMS_TEN);
                // Visible only in the part of each cycle of length PARAMS_THREE/PARAMS_TEN where
                // the remainder exceeds 0.15.
                spriteRenderer.enabled = remainder > 0.15f;
            }
            else
            {
                spriteRenderer.enabled = true;
                isInvincible = false;
            }
        }
    }

    public void ShowGainEffect()
    {
        Transform effect = GamePoorManager._instance.GetMoneyEffect();
        effect.position = transform.position;
        effect.rotation = Quaternion.Euler(new Vector3(-90f, GamePoorManager.PARAMS_ZERO, GamePoorManager.PARAMS_ZERO));
        effect.GetComponent<ParticleController>().SetParticleImage(particleImage);
        effect.GetComponent<ParticleController>().ShowEffect();
    }

}
