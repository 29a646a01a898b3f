using UnityEngine;

//石头管理者
public class StonesManager : MonoBehaviour {
}
