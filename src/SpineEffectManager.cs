/*
 * Holds follow and timed-destroy effect hooks; only addDestoryEffect calls anything, handing its
 * duration to Destroy.
 */
using UnityEngine;
using DG.Tweening;

public class SpineEffectManager : MonoBehaviour {

	void Awake() {

	}

	/// <summary>
	/// 添加一个跟随特效
	/// </summary>
	public void addFllowEffect (Transform p) {
	}

	/// <summary>
	/// 添加一个销毁特效
	/// </summary>
	public void addDestoryEffect(Transform p,float duration) {
		GameObject effect = null;
		Destroy(effect,duration);
	}
}
