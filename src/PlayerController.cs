/*
 * Drives the player's car each frame from the game state. In battle-like states it follows the
 * touch or click horizontally, switches the shoot animation, steps 2D physics by hand and blinks
 * the car during invincibility. While matching, it drifts toward one of two fixed points. In any
 * other state it restores normal animation and automatic physics. Horizontal movement is turned
 * into wheel rotation. InitComponents looks up components and managers once, and other code
 * toggles movement, firing and colliders through the public Enable and Disable methods.
 */
using UnityEngine;


public class PlayerController : MonoBehaviour
{
	public float fireAnimDurationTime = 0.1f;
	public float fireColdTime = 0.2f;
	/// <summary>
	/// CaculatorAngle uses this radius to turn the distance moved into wheel degrees.
	/// </summary>
	public float carWheelRadius = 0.885f;
	/// <summary>
	/// Multiplied by Time.deltaTime as the Lerp fraction: at 20 and a 60 fps frame (about 0.0167
	/// s), the car closes about a third of the gap to the finger each frame.
	/// </summary>
	public float playerMoveSmothing = 20f;
	/// <summary>
	/// Used in the matching state, where 3 closes about 5% of the gap per 60 fps frame.
	/// </summary>
	public float playerAIMoveSmothing = 3f;
	float gamePrePlayerPosY = -3;
	float gameBattlePlayerPosY = -4.549f;

	UserInput userInput;
	Wheel leftWheel;
	Wheel rightWheel;
	/// <summary>
	/// Only x matters here, because MoothingMovePlayer replaces y with the current y and z is
	/// dropped when converting to Vector2.
	/// </summary>
	Vector3 leftTarget = new Vector3(-0.5f, 1f, 1f);
	Vector3 rightTarget = new Vector3(0.5f, 1f, 1f);

	bool canMove = true;
	bool canFire = true;
	float shootAnimSpeed = 2f;
	BoxCollider2D[] boxCollider;
	Animator playerAnimator;

	BulletManager bulletManager;
	BattleManager battleManager;

	bool isInvincible;
	/// <summary>
	/// Counts seconds since SetInvincible and is reset to 0 when the 3 s window ends.
	/// </summary>
	float timeSpentInvincible;
	MeshRenderer meshRenderer;
	ParticleController upgradeParticle;
	void Awake()
	{
		InitComponents();
    }

	void Start()
	{
		CaculateAnimSpeed();

    }
	void Update()
	{
        if (battleManager.GameState == EGameState.GameBattle || battleManager.GameState == EGameState.GameWin ||
            battleManager.GameState == EGameState.GamePre || battleManager.GameState == EGameState.GameGuideStart)
        {
            // Physics is stepped by hand below, so automatic stepping is switched off.
            Physics2D.autoSimulation = false;

            if (userInput.isTouched || userInput.isClickDown)
            {
                if (canMove)
                {
                    MoothingMovePlayer(new Vector2(userInput.currentPos.x, transform.position.y), playerMoveSmothing);
                }
                if (canFire)
                {
                    MoothingFireAnim();
                }
                else
                {
                    NormalAnim();
                }
                // Each frame with input advances physics by a fixed 0.017 s, whatever the real
                // frame time. Without input the step is 0.012 s.
                Physics2D.Simulate(0.017f);
            }
            else
            {
                NormalAnim();
                //减速模拟
                Physics2D.Simulate(0.012f);
            }

            //无敌状态设置
            if (isInvincible)
            {
                timeSpentInvincible += Time.deltaTime;
                if (timeSpentInvincible < 3)
                {
                    // val cycles from 0 to 0.3 s and the car shows only in the second half: at 0.4
                    // s val is 0.1, so it is hidden, and at 0.5 s val is 0.2, so it shows. The
                    // wheels follow the body.
                    float val = timeSpentInvincible % 0.3f;
                    meshRenderer.enabled = val > 0.15f;
                    if (leftWheel)
                        leftWheel.gameObject.SetActive(meshRenderer.enabled);
                    if (rightWheel)
                        rightWheel.gameObject.SetActive(meshRenderer.enabled);
                }
                else
                {
                    meshRenderer.enabled = true;
                    if (leftWheel)
                        leftWheel.gameObject.SetActive(true);
                    if (rightWheel)
                        rightWheel.gameObject.SetActive(true);

                    isInvincible = false;
                    timeSpentInvincible = 0;
                    EnableCollision();
                }
            }
        }
        else if (battleManager.GameState == EGameState.GameMatching)
        {
            // A static flag on GamePoorManager picks which fixed point to drift toward.
            if (GamePoorManager.isMovingLeft) {
                MoothingMovePlayer(leftTarget, playerAIMoveSmothing);
            }
            else
            {
                MoothingMovePlayer(rightTarget, playerAIMoveSmothing);
            }
        }
        else
        {
            playerAnimator.SetBool("shoot", false);
            playerAnimator.speed = 1;
            Physics2D.autoSimulation = true;
        }

    }
    public void SetInvincible()
    {
        // EnableInput switches colliders on and DisableCollision then switches them off again, so
        // reversing these calls would leave colliders active during invincibility.
        isInvincible = true;
        EnableInput();
        DisableCollision();
    }
    public void DisableInput()
    {
        DisableMove();
        DisableFire();
        DisableCollision();
    }
    public void EnableInput()
    {
        EnableCollision();
        EnableMove();
        EnableFire();
    }
    public void EnableCollision()
    {
        for (int i = 0; i < boxCollider.Length; i++)
        {
            boxCollider[i].enabled = true;
        }
    }
    public void DisableCollision()
    {
        for (int i = 0; i < boxCollider.Length; i++)
        {
            boxCollider[i].enabled = false;
        }
    }

    public void InitComponents()
    {
        userInput = GameObject.FindGameObjectWithTag("Input").GetComponent<UserInput>();
        meshRenderer = GetComponent<MeshRenderer>();
        playerAnimator = GetComponent<Animator>();
        boxCollider = transform.GetComponents<BoxCollider2D>();
        // Wheels are optional: if a path is missing, the field stays null and each wheel use
        // checks it first.
        if (transform.Find("SkeletonUtility-Root/root/W2/Left-Wheel"))
            leftWheel = transform.Find("SkeletonUtility-Root/root/W2/Left-Wheel").GetComponent<Wheel>();
        if (transform.Find("SkeletonUtility-Root/root/W1/Right-Wheel"))
            rightWheel = transform.Find("SkeletonUtility-Root/root/W1/Right-Wheel").GetComponent<Wheel>();
        // The first ParticleController found on this object or its children serves as the upgrade
        // effect.
        upgradeParticle = transform.GetComponentInChildren<ParticleController>();

        bulletManager = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_BATTLE_CONTROLLER).GetComponent<BulletManager>();
        battleManager = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_BATTLE_CONTROLLER).GetComponent<BattleManager>();

    }
    public void ShowUpgradeEffect()
    {
        upgradeParticle.ShowEffect();
    }
    public void DisableMove()
    {
        canMove = false;
    }
    public void EnableMove()
    {
        canMove = true;
    }
    public void DisableFire()
    {
        canFire = false;
    }
    public void EnableFire()
    {
        canFire = true;
    }
    void MoothingFireAnim()
    {
        playerAnimator.SetBool("shoot", true);
        playerAnimator.speed = shootAnimSpeed;
    }
    void NormalAnim()
    {
        playerAnimator.SetBool("shoot", false); 
        playerAnimator.speed = 1;
    }

    void MoothingMovePlayer(Vector2 targetPos, float playerMoveSmothing)
    {
        targetPos.y = transform.position.y;

        // moveX is the distance moved this frame, and it becomes the wheel rotation angle.
        Vector2 realmove = Vector3.Lerp(transform.position, targetPos, Time.deltaTime * playerMoveSmothing);
        float moveX = realmove.x - transform.position.x;

        transform.position = realmove;
        float angle = CaculatorAngle(moveX, carWheelRadius);
        RotateWheels(Vector3.back, angle);
    }
    void EmitingBullets()
    {
        bulletManager.EmitingBullets();

    }
    public void ReStorePlayerState()
    {
        // Re-enables everything and recomputes shootAnimSpeed from the current
        // BulletNumberPerSecond.
        EnableInput();
        EnableCollision();
        CaculateAnimSpeed();
    }
    public float CaculatorAngle(float distance, float radius)
    {
        // This is (distance / radius) radians in degrees: 0.1 units on a 0.885 radius gives 18 /
        // 2.780 ≈ 6.47°.
        return 180 * distance / (Mathf.PI * radius);
    }
    void RotateWheels(Vector3 axis, float angle)
    {
        if (leftWheel)
            leftWheel.RotateTo(axis, angle);
        if (rightWheel)
            rightWheel.RotateTo(axis, angle);
    }
    /// <summary>
    /// Compares the current state name on the given layer, which defaults to "Base Layer".
    /// </summary>
    bool CheckState(string animStateName, string layerName = "Base Layer")
    {
        int layerIndex = playerAnimator.GetLayerIndex(layerName);
        return playerAnimator.GetCurrentAnimatorStateInfo(layerIndex).IsName(animStateName);
    }

    public bool isDraging()
    {
        return userInput.isTouched || userInput.isClickDown;
    }
    public bool isClickDown()
    {
        return userInput.isClickDown;
    }
    public bool isClickUp()
    {
        return userInput.isClickUp;
    }

    public void CaculateAnimSpeed()
    {
        // At 16 or more bullets per second the speed is 2. Below that it is 0.7 + (n − 1) × 0.1,
        // so 1 gives 0.7 and 5 gives 1.1.
        if (GamePoorManager._instance.BulletNumberPerSecond >= 16)
        {
            shootAnimSpeed = 2f;
        }
        else
        {
            shootAnimSpeed = 0.7f + (GamePoorManager._instance.BulletNumberPerSecond - 1) * 0.1f;
            Debug.Log("动画速度:" + shootAnimSpeed);
        }

    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag(GamePoorManager.TAG_COIN))
        {
            // The coin's value is read before RecycleThis hands the coin back.
            Coin coin = collision.GetComponent<Coin>();
            coin.ShowGainEffect();
            battleManager.UpdateCoin(coin.GetCoinNumber());
            coin.RecycleThis();
        }
    }
}
