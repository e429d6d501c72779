/*
 * Names the standard clips and wraps a Spine SkeletonAnimation so units can play, queue and time
 * clips. playEventAnimation plays a clip, waits the event time, then runs a callback coroutine
 * unless the owner has died or the object is inactive.
 */
using UnityEngine;
using System.Collections;

public class AnimationConst {
	//跑
	public const string run = "run";
	//待机
	public const string idle = "idle";
	//攻击
	public const string attack = "attack";
	//死亡
	public const string die = "die";
	//受击
	public const string gethit = "gethit";
}

public class SpineAnimPlay : MonoBehaviour {
	/// <summary>
	/// spine组件
	/// </summary>
	SkeletonAnimation skeletonAnimation;

	IAIBase owner;

	void Awake() {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		// A zero default mix makes every clip switch instantly instead of blending.
		skeletonAnimation.skeletonDataAsset.defaultMix = 0;
		skeletonAnimation.Skeleton.SetToSetupPose();
		// The owner lets playEventAnimation check for the die state; it is null when no IAIBase
		// sits on this object.
		owner = GetComponent<IAIBase>();
	}

	/// <summary>
	/// 播放动画
	/// </summary>
	public void playAnimation(string anim, bool loop, string queue = "", bool queueLoop = false, float speed = 1, float delay = 0, int trackId = 0) {
		resetPose();
		// Unknown clip names fall back to idle, as getAnimTime does too.
		if (skeletonAnimation.state.Data.SkeletonData.FindAnimation(anim) == null) {
			anim = AnimationConst.idle;
		}
		skeletonAnimation.state.SetAnimation(trackId, anim, loop).TimeScale = speed;
		if (!string.IsNullOrEmpty(queue)) {
			// The follow-up clip is queued on the same track with the given delay and speed, and
			// resets to the setup pose when it starts.
			var entry = skeletonAnimation.state.AddAnimation(trackId, queue, queueLoop, delay);
			entry.TimeScale = speed;
			entry.Start += (state, index) => {
				skeletonAnimation.Skeleton.SetToSetupPose();
			};
		}
	}

	/// <summary>
	/// 播放动画
	/// </summary>
	public void addAnimation(string anim, bool loop) {
		skeletonAnimation.state.AddAnimation(0, anim, loop, 0).Start += (state, index) => {
			skeletonAnimation.Skeleton.SetToSetupPose();
		};
	}

	/// <summary>
	/// 获取动画时长
	/// </summary>
	public float getAnimTime(string anim) {
		if (skeletonAnimation.state.Data.SkeletonData.FindAnimation(anim) == null) {
			anim = AnimationConst.idle;
		}
		return skeletonAnimation.state.Data.SkeletonData.FindAnimation(anim).Duration;
	}

	/// <summary>
	/// 播放带有回调接口的动画
	/// </summary>
	public IEnumerator playEventAnimation(string anim, bool loop, float eventTime, AnimCallback callBack, GameObject go = null) {
		resetPose();
		//攻击前摇 循环到事件帧
		playAnimation(anim, loop, AnimationConst.idle, true, 1);
		// The wait is the skill's wind-up; if the owner has died by then, go is destroyed and no
		// callback runs.
		yield return new WaitForSeconds(eventTime);
		if (owner != null && owner.getCurrentState().GetType() == FSMTYPE.DIE) {
			if (go != null) {
				Destroy(go);
			}
			yield break;
		}

		if (!gameObject.activeSelf) {
			yield break;
		}
		StartCoroutine(callBack());
	}

	/// <summary>
	/// 播放动画只播放一遍
	/// 混合动画播放，如攻击、受击
	/// </summary>
	public void playOneAnimation(string anim, bool loop, float speed = 1, int trackId = 0) {
		resetPose();
		skeletonAnimation.state.SetAnimation(trackId, anim, loop).TimeScale = speed;
	}

	/// <summary>
	/// 重置骨骼
	/// </summary>
	public void resetPose() {
	}

	public void SetUpPose() {
		skeletonAnimation.state.ClearTracks();
		skeletonAnimation.Skeleton.SetToSetupPose();
	}

	/// <summary>
	/// 面向
	/// </summary>
	public void FlipX(bool flag) {
		if (!flag) {
			transform.eulerAngles = Vector3.zero;
		}
		else {
			// Facing is set by turning 180 degrees about the y axis.
			transform.eulerAngles = new Vector3(0, 180);
		}
	}

	/// <summary>
	///按名字添加定点
	/// </summary>
	/// <param name="bone">骨骼</param>
	public void addPoint(string bone) {
		Spine.Bone spineBone = skeletonAnimation.skeleton.FindBone(bone);
		if (spineBone == null) {
			return;
		}
		// Creates a child named after the bone that follows it; nothing is created when the
		// skeleton lacks that bone.
		GameObject go = new GameObject(bone);
		go.transform.parent = transform;
		BoneFollower fellowers = go.AddComponent<BoneFollower>();
		fellowers.SkeletonRenderer = skeletonAnimation;
		fellowers.boneName = bone;
	}

	/// <summary>
	/// 是否是待机状态
	/// </summary>
	public bool isIdle() {
		return skeletonAnimation.AnimationName == AnimationConst.idle;
	}
}
