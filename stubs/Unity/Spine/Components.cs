// Stand-in for spine-unity (3.0-3.4, global namespace): the data assets, SkeletonRenderer/SkeletonAnimation (which
// advances its AnimationState each frame), BoneFollower, SkeletonUtilityBone, SkeletonExtensions and the inspector
// attributes. Without skeleton data a renderer gets a placeholder skeleton (see Spine/Runtime.cs).
using System;
using System.Collections.Generic;
using Spine;
using UnityEngine;

public class SkeletonDataAsset : ScriptableObject
{
    public float scale = 0.01f;
    public float defaultMix;
    [NonSerialized] SkeletonData skeletonData;
    [NonSerialized] AnimationStateData stateData;

    public SkeletonData GetSkeletonData(bool quiet)
    {
        // spine-unity reads the skeleton file here and gives null when data is missing, logging an
        // error unless quiet is set. This stub ignores quiet and always builds a placeholder.
        if (skeletonData == null) skeletonData = new SkeletonData(true) { Name = name };
        return skeletonData;
    }

    public AnimationStateData GetAnimationStateData()
    {
        if (stateData == null) stateData = new AnimationStateData(GetSkeletonData(false)) { DefaultMix = defaultMix };
        return stateData;
    }
}

public class AtlasAsset : ScriptableObject
{
    [NonSerialized] Atlas atlas;
    public Atlas GetAtlas()
    {
        if (atlas == null) atlas = new Atlas(new List<AtlasPage>(), new List<AtlasRegion>());
        return atlas;
    }
}

[RequireComponent(typeof(MeshRenderer))]
public class SkeletonRenderer : MonoBehaviour
{
    [SerializeField] SkeletonDataAsset dataAsset;
    [NonSerialized] Skeleton mSkeleton;

    public SkeletonDataAsset skeletonDataAsset
    {
        get { if (dataAsset == null) dataAsset = new SkeletonDataAsset { name = name + "_SkeletonData" }; return dataAsset; }
        set { dataAsset = value; }
    }
    public Skeleton skeleton { get { Initialize(false); return mSkeleton; } }
    public Skeleton Skeleton { get { return skeleton; } }
    protected bool valid { get { return mSkeleton != null; } }

    protected virtual void Awake() { Initialize(false); }

    public virtual void Initialize(bool overwrite)
    {
        if (mSkeleton != null && !overwrite) return;
        mSkeleton = new Skeleton(skeletonDataAsset.GetSkeletonData(false));
    }
}

public class SkeletonAnimation : SkeletonRenderer
{
    [SerializeField] string _animationName;
    [NonSerialized] Spine.AnimationState mState;

    public Spine.AnimationState state { get { Initialize(false); return mState; } }

    public string AnimationName
    {
        get
        {
            TrackEntry entry = state.GetCurrent(0);
            return entry == null ? null : entry.Animation.Name;
        }
        set
        {
            if (_animationName == value && state.GetCurrent(0) != null) return;
            _animationName = value;
            if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
            else state.SetAnimation(0, value, false);
        }
    }

    public override void Initialize(bool overwrite)
    {
        if (valid && mState != null && !overwrite) return;
        base.Initialize(overwrite);
        mState = new Spine.AnimationState(skeletonDataAsset.GetAnimationStateData());
        if (!string.IsNullOrEmpty(_animationName)) mState.SetAnimation(0, _animationName, false);
    }

    protected virtual void Update()
    {
        float delta = Time.deltaTime;
        Skeleton s = skeleton;
        s.Update(delta);
        mState.Update(delta);
        mState.Apply(s);
        s.UpdateWorldTransform();
    }
}

// Keeps its object on a bone of the skeleton (a child of the skeleton's object sits at the bone's position).
public class BoneFollower : MonoBehaviour
{
    public SkeletonRenderer skeletonRenderer;
    public string boneName;
    [NonSerialized] Bone bone;

    public SkeletonRenderer SkeletonRenderer { get { return skeletonRenderer; } set { skeletonRenderer = value; bone = null; } }

    void LateUpdate()
    {
        if (skeletonRenderer == null || string.IsNullOrEmpty(boneName)) return;
        if (bone == null || bone.Name != boneName) bone = skeletonRenderer.skeleton.FindBone(boneName);
        if (bone == null) return;
        Transform skeletonTransform = skeletonRenderer.transform;
        if (transform.parent == skeletonTransform) transform.localPosition = new Vector3(bone.WorldX, bone.WorldY, transform.localPosition.z);
        else transform.position = skeletonTransform.TransformPoint(new Vector3(bone.WorldX, bone.WorldY, 0f));
    }
}

public class SkeletonUtilityBone : MonoBehaviour
{
    public string boneName;
}

public static class SkeletonExtensions
{
    public static void SetColor(this RegionAttachment attachment, Color color)
    {
        attachment.R = color.r;
        attachment.G = color.g;
        attachment.B = color.b;
        attachment.A = color.a;
    }
}

// Inspector attributes naming a slot / an animation of the skeleton (they only mark the fields here).
public class SpineSlot : PropertyAttribute { }
public class SpineAnimation : PropertyAttribute { }
