using Spine;

/// <summary>
/// Handlers receive the renderer that raised the event. LateUpdate is public, so callers can drive
/// an update themselves.
/// </summary>
public interface ISkeletonAnimation
{
    event UpdateBonesDelegate UpdateLocal;
    event UpdateBonesDelegate UpdateWorld;
    event UpdateBonesDelegate UpdateComplete;
    void LateUpdate();
    Skeleton Skeleton { get; }
}

/// <summary>delegate type used by <see cref="ISkeletonAnimation"/>s UpdateLocal, UpdateWorld, and UpdateComplete events.</summary>
public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);
