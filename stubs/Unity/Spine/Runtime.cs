// Stand-in for the Spine runtime (spine-csharp 3.0-3.4, namespace Spine): skeleton data, skeletons, attachments and the
// AnimationState that plays named animations on tracks, loops or queues them and fires Start, Event and End.
// No skeleton files are read: a placeholder skeleton answers every animation, bone and slot name (an animation lasts
// 1 s) and keys nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Spine
{
    public class ExposedList<T> : IEnumerable<T>
    {
        public T[] Items = new T[0];
        public int Count;

        public void Add(T item)
        {
            // spine-csharp's ExposedList grows its capacity ahead of Count and keeps its array on
            // Clear. Here Items is always exactly Count long, so reading all of Items reads only
            // added items.
            Array.Resize(ref Items, Count + 1);
            Items[Count++] = item;
        }
        public void Clear() { Items = new T[0]; Count = 0; }
        public IEnumerator<T> GetEnumerator() { for (int i = 0; i < Count; i++) yield return Items[i]; }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Event
    {
        public readonly string Name;
        public float Time;
        public int Int;
        public Event(float time, string name) { Time = time; Name = name; }
        public override string ToString() { return Name; }
    }

    public class Animation
    {
        public string Name { get; private set; }
        public float Duration { get; set; }
        public Animation(string name, float duration) { Name = name; Duration = duration; }

        // Poses the skeleton at `time`; a placeholder animation has no keys, so nothing moves and no event fires.
        public void Apply(Skeleton skeleton, float lastTime, float time, bool loop, ExposedList<Event> events) { }
        public override string ToString() { return Name; }
    }

    public class SkeletonData
    {
        internal const float PlaceholderDuration = 1f;
        internal readonly bool placeholder;
        public string Name;
        public ExposedList<Animation> Animations = new ExposedList<Animation>();
        internal readonly List<string> boneNames = new List<string>(), slotNames = new List<string>();

        internal SkeletonData(bool placeholder) { this.placeholder = placeholder; }

        public Animation FindAnimation(string animationName)
        {
            if (animationName == null) throw new ArgumentNullException("animationName");
            foreach (Animation a in Animations) if (a.Name == animationName) return a;
            if (!placeholder || animationName.Length == 0) return null;
            var grown = new Animation(animationName, PlaceholderDuration);
            Animations.Add(grown);
            return grown;
        }
        internal bool HasName(List<string> names, string name)
        {
            if (names.Contains(name)) return true;
            if (!placeholder || string.IsNullOrEmpty(name)) return false;
            names.Add(name);
            return true;
        }
    }

    public class Bone
    {
        public readonly string Name;
        public float X, Y, Rotation, WorldX, WorldY;
        public Bone(string name) { Name = name; }
        public void SetToSetupPose() { X = Y = Rotation = 0f; }
        public override string ToString() { return Name; }
    }

    public abstract class Attachment
    {
        public string Name { get; private set; }
        protected Attachment(string name) { Name = name; }
        public override string ToString() { return Name; }
    }

    public class RegionAttachment : Attachment
    {
        public float X, Y, Rotation, ScaleX = 1, ScaleY = 1, Width, Height;
        public float R = 1, G = 1, B = 1, A = 1;
        public float RegionOffsetX, RegionOffsetY, RegionWidth, RegionHeight, RegionOriginalWidth, RegionOriginalHeight;
        public readonly float[] Offset = new float[8];

        public RegionAttachment(string name) : base(name) { }

        // The corners of the region's quad in bone space (bottom-left, top-left, top-right, bottom-right).
        public void UpdateOffset()
        {
            // A zero original size counts as 1, so a region without sizes still gives finite
            // corners. spine-csharp divides by the size as it is.
            float w = RegionOriginalWidth == 0 ? 1 : RegionOriginalWidth, h = RegionOriginalHeight == 0 ? 1 : RegionOriginalHeight;
            float regionScaleX = Width / w * ScaleX, regionScaleY = Height / h * ScaleY;
            float localX = -Width / 2 * ScaleX + RegionOffsetX * regionScaleX, localY = -Height / 2 * ScaleY + RegionOffsetY * regionScaleY;
            float localX2 = localX + RegionWidth * regionScaleX, localY2 = localY + RegionHeight * regionScaleY;
            double radians = Rotation * Math.PI / 180;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            float[] xs = { localX, localX, localX2, localX2 }, ys = { localY, localY2, localY2, localY };
            for (int i = 0; i < 4; i++)
            {
                Offset[i * 2] = xs[i] * cos - ys[i] * sin + X;
                Offset[i * 2 + 1] = xs[i] * sin + ys[i] * cos + Y;
            }
        }
    }

    public class Slot
    {
        public readonly string Name;
        public readonly Bone Bone;
        public Attachment Attachment;
        public Slot(string name, Bone bone) { Name = name; Bone = bone; }
        public override string ToString() { return Name; }
    }

    public class Skin
    {
        public readonly string Name;
        public Skin(string name) { Name = name; }
    }

    public class Skeleton
    {
        readonly List<Bone> bones = new List<Bone>();
        readonly List<Slot> slots = new List<Slot>();
        public SkeletonData Data { get; private set; }
        public float Time;

        public Skeleton(SkeletonData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            Data = data;
        }

        public Bone FindBone(string boneName)
        {
            // A null name gives null here, where spine-csharp throws ArgumentNullException.
            Bone bone = bones.Find(b => b.Name == boneName);
            if (bone == null && Data.HasName(Data.boneNames, boneName)) bones.Add(bone = new Bone(boneName));
            return bone;
        }
        public Slot FindSlot(string slotName)
        {
            Slot slot = slots.Find(s => s.Name == slotName);
            if (slot == null && Data.HasName(Data.slotNames, slotName)) slots.Add(slot = new Slot(slotName, FindBone(slotName)));
            return slot;
        }

        // Bones back to their setup transforms, slots to their setup attachment (none).
        public void SetToSetupPose()
        {
            foreach (Bone b in bones) b.SetToSetupPose();
            foreach (Slot s in slots) s.Attachment = null;
        }
        public void Update(float delta) { Time += delta; }
        // Without a bone hierarchy every bone's world transform is its own.
        public void UpdateWorldTransform() { foreach (Bone b in bones) { b.WorldX = b.X; b.WorldY = b.Y; } }
    }

    public class AtlasPage { }

    public class AtlasRegion
    {
        public string name;
        public int width, height, originalWidth, originalHeight;
        public float offsetX, offsetY;
    }

    public class Atlas
    {
        readonly List<AtlasRegion> regions;
        public Atlas(List<AtlasPage> pages, List<AtlasRegion> regions) { this.regions = regions; }
        public AtlasRegion FindRegion(string name) { return regions.Find(r => r.name == name); }
    }

    public class AtlasAttachmentLoader
    {
        readonly Atlas[] atlasArray;
        public AtlasAttachmentLoader(params Atlas[] atlasArray)
        {
            if (atlasArray == null) throw new ArgumentNullException("atlasArray");
            this.atlasArray = atlasArray;
        }

        public RegionAttachment NewRegionAttachment(Skin skin, string name, string path)
        {
            AtlasRegion region = null;
            foreach (Atlas atlas in atlasArray) if ((region = atlas.FindRegion(path)) != null) break;
            if (region == null) throw new ArgumentException(string.Format("Region not found in atlas: {0} (region attachment: {1})", path, name));
            return new RegionAttachment(name)
            {
                RegionOffsetX = region.offsetX, RegionOffsetY = region.offsetY,
                RegionWidth = region.width, RegionHeight = region.height,
                RegionOriginalWidth = region.originalWidth, RegionOriginalHeight = region.originalHeight
            };
        }
    }

    public class AnimationStateData
    {
        public SkeletonData SkeletonData { get; private set; }
        public float DefaultMix;

        public AnimationStateData(SkeletonData skeletonData) { SkeletonData = skeletonData; }
    }

    public class TrackEntry
    {
        internal TrackEntry next;
        internal Animation animation;
        internal bool loop;
        internal float delay, time, lastTime = -1, endTime, timeScale = 1;

        public Animation Animation { get { return animation; } }
        public float TimeScale { get { return timeScale; } set { timeScale = value; } }

        public event AnimationState.StartEndDelegate Start;

        internal void OnStart(AnimationState state, int index) { if (Start != null) Start(state, index); }

        public override string ToString() { return animation == null ? "<none>" : animation.Name; }
    }

    // Tracks play their current entry; a queued entry starts `delay` seconds after the one before it started, a
    // non-looping entry with nothing queued ends (End) one frame after it completes. Start and End of SetAnimation
    // fire at once; Event fires in Apply.
    public class AnimationState
    {
        public delegate void StartEndDelegate(AnimationState state, int trackIndex);
        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

        readonly List<TrackEntry> tracks = new List<TrackEntry>();
        readonly ExposedList<Event> events = new ExposedList<Event>();
        public AnimationStateData Data { get; private set; }

        public event StartEndDelegate End;
        public event EventDelegate Event;

        public AnimationState(AnimationStateData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            Data = data;
        }

        public void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks[i];
                if (current == null) continue;
                current.time += delta * current.timeScale;
                TrackEntry next = current.next;
                if (next != null)
                {
                    next.time = current.lastTime - next.delay;
                    if (next.time >= 0) SetCurrent(i, next);
                }
                else if (!current.loop && current.lastTime >= current.endTime) ClearTrack(i);
            }
        }

        /// <summary>
        /// spine-csharp also fires Complete each time an entry passes the end of its animation, and
        /// mixes from the previous entry. This stub has neither.
        /// </summary>
        public void Apply(Skeleton skeleton)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks[i];
                if (current == null) continue;
                float time = current.time;
                if (!current.loop && time > current.endTime) time = current.endTime;
                events.Clear();
                current.animation.Apply(skeleton, current.lastTime, time, current.loop, events);
                current.lastTime = current.time;
                foreach (Event e in events.Items) if (Event != null) Event(this, i, e);
            }
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++) ClearTrack(i);
            tracks.Clear();
        }

        public void ClearTrack(int trackIndex)
        {
            if (trackIndex >= tracks.Count) return;
            TrackEntry current = tracks[trackIndex];
            if (current == null) return;
            if (End != null) End(this, trackIndex);
            tracks[trackIndex] = null;
        }

        TrackEntry ExpandToIndex(int index)
        {
            while (tracks.Count <= index) tracks.Add(null);
            return tracks[index];
        }

        void SetCurrent(int index, TrackEntry entry)
        {
            TrackEntry current = ExpandToIndex(index);
            if (current != null && End != null) End(this, index);
            tracks[index] = entry;
            entry.OnStart(this, index);
        }

        Animation Find(string animationName)
        {
            Animation animation = Data.SkeletonData.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName);
            return animation;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) { return SetAnimation(trackIndex, Find(animationName), loop); }
        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            TrackEntry current = ExpandToIndex(trackIndex);
            if (current != null) current.next = null;
            var entry = new TrackEntry { animation = animation, loop = loop, endTime = animation.Duration };
            SetCurrent(trackIndex, entry);
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay) { return AddAnimation(trackIndex, Find(animationName), loop, delay); }
        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            var entry = new TrackEntry { animation = animation, loop = loop, endTime = animation.Duration };
            TrackEntry last = ExpandToIndex(trackIndex);
            if (last != null)
            {
                while (last.next != null) last = last.next;
                last.next = entry;
            }
            else tracks[trackIndex] = entry;
            // spine-csharp subtracts the mix set for this pair of animations. This stub has no
            // per-pair mixes and always subtracts DefaultMix.
            if (delay <= 0) delay = last != null ? delay + last.endTime - Data.DefaultMix : 0;
            entry.delay = delay;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex) { return trackIndex < tracks.Count ? tracks[trackIndex] : null; }
    }
}
