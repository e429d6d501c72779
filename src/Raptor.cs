/*
 * Starts track 1 with "empty", then queues "gungrab" to begin two seconds later.
 */
using UnityEngine;
using Spine;

public class Raptor : MonoBehaviour
{

	public void Start ()
	{
		SkeletonAnimation skeletonAnimation = GetComponent<SkeletonAnimation>();
		skeletonAnimation.state.SetAnimation(1, "empty", false);
		skeletonAnimation.state.AddAnimation(1, "gungrab", false, 2);
	}
}
