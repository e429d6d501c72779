// Stand-in for the Unity engine (UnityEngine): colliders, rigidbody, joint, audio - they hold their values, nothing is simulated or played.
using System.IO;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }
    public class Collider2D : Behaviour { }
    public class Joint : Component
    {
        public Vector3 connectedAnchor { get; set; }
    }
    public sealed class Rigidbody : Component
    {
        /// <summary>
        /// Sets the transform at once; Unity moves the body during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
        // A WAV file gives its real length (data bytes over bytes per second); other formats are not decoded.
        internal static AudioClip FromFile(string file, string name)
        {
            var clip = new AudioClip { name = name };
            if (!file.EndsWith(".wav", System.StringComparison.OrdinalIgnoreCase)) return clip;
            byte[] b = File.ReadAllBytes(file);
            int byteRate = 0;
            for (int i = 12, size; i + 8 <= b.Length && (size = System.BitConverter.ToInt32(b, i + 4)) >= 0; i += 8 + size + (size & 1))
            {
                string id = System.Text.Encoding.ASCII.GetString(b, i, 4);
                if (id == "fmt " && i + 20 <= b.Length) byteRate = System.BitConverter.ToInt32(b, i + 16);
                if (id == "data" && byteRate > 0) { clip.length = (float)size / byteRate; break; }
            }
            return clip;
        }
    }
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float pitch { get; set; } = 1;
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays set after the clip's length passes; Unity clears it when a non-looping
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
    }
}
