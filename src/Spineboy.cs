/*
 * Logs Spine animation events and track ends, plays a jump and then a looping run, and replays
 * that pair whenever the object is clicked.
 */
using UnityEngine;
using Spine;

public class Spineboy : MonoBehaviour {
	SkeletonAnimation skeletonAnimation;
	
	public void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		skeletonAnimation.state.Event += Event;
		skeletonAnimation.state.End += (Spine.AnimationState state, int trackIndex) => {
			Debug.Log("start: " + state.GetCurrent(trackIndex));
		};
		
		// The jump starts two seconds after what is already queued on track 0, and the run loops
		// once the jump ends.
		skeletonAnimation.state.AddAnimation(0, "jump", false, 2);
		skeletonAnimation.state.AddAnimation(0, "run", true, 0);
	}
	
	public void Event (Spine.AnimationState state, int trackIndex, Spine.Event e) {
		Debug.Log(trackIndex + " " + state.GetCurrent(trackIndex) + ": event " + e + ", " + e.Int);
	}

    public void OnMouseDown()
    {
        // SetAnimation cuts in right away, replacing anything playing or queued on track 0.
        skeletonAnimation.state.SetAnimation(0, "jump", false);
        skeletonAnimation.state.AddAnimation(0, "run", true, 0f);
    }
}
