/*
 * Drives the start-screen car. Each frame it eases the car toward a target x and turns that
 * frame's travel into a wheel rotation. Once the car is within 0.1 of the target, it picks a new
 * random target between -2 and 2. Awake looks up the wheels by bone path, and either wheel may be
 * absent.
 */
using UnityEngine;
using Spine.Unity;

public class StartPlayerContro : MonoBehaviour {
	/// <summary>
	/// 轮子
	/// </summary>
	Wheel leftWheel;
	/// <summary>
	/// 轮子
	/// </summary>
	Wheel rightWheel;
	/// <summary>
	/// 车轮的半径
	/// </summary>
	public float carWheelRadius = 0.885f;
	/// <summary>
	/// 角色动画组件
	/// </summary>
	Animator playerAnimator;
	/// <summary>
	/// 平滑移动
	/// </summary>
	public  float playerMoveSmothing = 2f;
	/// <summary>
	/// 目标x坐标
	/// </summary>
	float targetPosX;
	float gamePrePlayerPosY = -3.7f;
	float gameBattlePlayerPosY = -4.388f;
	void Awake () {
		playerAnimator = GetComponent<Animator> ();

		if (transform .Find ("SkeletonUtility-Root/root/W2/Left-Wheel"))
			leftWheel = transform.Find ("SkeletonUtility-Root/root/W2/Left-Wheel").GetComponent<Wheel> ();
		if (transform.Find ("SkeletonUtility-Root/root/W1/Right-Wheel")) {
			rightWheel = transform.Find ("SkeletonUtility-Root/root/W1/Right-Wheel").GetComponent<Wheel> ();
		}
		
	}
	void Start()
	{
		targetPosX = transform.position.x;
	}
	void Update () {
		
			MoothingMovePlayer (targetPosX);
			if (Mathf.Abs (transform.position.x - targetPosX) <= 0.1f) {
				targetPosX = Random.Range (-2f, 2f);
			
			}
	}
	/// <summary>
	/// 平滑移动玩家
	/// </summary>
	/// 
	/// <param name="posX">Position x.</param>
	void MoothingMovePlayer(float posX)
	{
		Vector2 endPos = new Vector2 (posX, transform.position.y);
		// Each frame this covers the fraction deltaTime*smoothing of the remaining gap, so the car
		// slows as it nears the target; at 60 fps with smoothing 2 that is about 3.3%.
		Vector2 targetPos = Vector3.Lerp (transform.position, endPos, Time.deltaTime * playerMoveSmothing);
		float distance = targetPos.x - transform.position.x;
		transform.position = targetPos;
		float angle = CaculatorAngle (distance, carWheelRadius);
		RotateWheels (Vector3.back, angle);
	}
	/// <summary>
	/// 根据路程和轮子的半径计算出角度
	/// </summary>
	/// 
	/// <returns>The angle.</returns>
	/// <param name="distance">Distance.</param>
	/// <param name="radius">Radius.</param>
	public float CaculatorAngle(float distance,float radius)
	{
		
		// Converts arc length to degrees: distance/radius is radians, times 180/π. With radius
		// 0.885, rolling π*0.885 ≈ 2.78 units turns a wheel 180 degrees.
		return 180 * distance / (Mathf.PI*radius);

	}
	/// <summary>
	/// 旋转轮子
	/// </summary>
	/// <param name="axis">Axis.</param>
	/// <param name="angle">Angle.</param>
	void RotateWheels(Vector3 axis, float angle)
	{
		if (leftWheel) {
			
			leftWheel.RotateTo (axis, angle);
		}

		if (rightWheel) {
			rightWheel.RotateTo (axis, angle);
		}
	}

}
