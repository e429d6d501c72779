/*
 * Drives a gauge by posing the skeleton at a point in one animation, chosen by fill. It runs in
 * the editor too, so the pose follows the slider while editing.
 */
using UnityEngine;

using Spine;

[ExecuteInEditMode]
[RequireComponent(typeof(SkeletonRenderer))]
public class SpineGauge : MonoBehaviour
{

	[Range(0f, 1f)]
	public float fill;

	[SpineAnimation]
	public string fillAnimationName;
	Spine.Animation fillAnimation;

	SkeletonRenderer skeletonRenderer;

	void Start ()
	{
		skeletonRenderer = GetComponent<SkeletonRenderer>();
	}

	void Update ()
	{
		var skeleton = skeletonRenderer.skeleton;
		if (skeleton == null) return;

		// The lookup is cached, and it is retried each frame until the name matches an animation.
		if (fillAnimation == null) {
			fillAnimation = skeleton.Data.FindAnimation(fillAnimationName);
			if (fillAnimation == null) return;
		}

		// Fill is passed as the animation time, so 0 to 1 covers the first second of the
		// animation.
		fillAnimation.Apply(skeleton, 0, fill, false, null);
		skeleton.Update(Time.deltaTime);
		skeleton.UpdateWorldTransform();
	}
}
