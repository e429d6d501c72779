// Stand-in for the Unity engine (UnityEngine): Camera, Renderer, Material, Shader, textures, fonts, particles - values only, nothing drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture2D : Object { }
    public class Sprite : Object { }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            lock (shaders)
            {
                Shader s;
                // Any name gives a shader here, created on first request and reused afterwards;
                // Unity's Shader.Find gives null for a shader it cannot find.
                if (!shaders.TryGetValue(name, out s)) shaders[name] = s = new Shader { name = name };
                return s;
            }
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
        public Material(Material source)
        {
            shader = source.shader; renderQueue = source.renderQueue; name = source.name;
            values = new Dictionary<string, object>(source.values);
        }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public void SetColor(string propertyName, Color color) { values[propertyName] = color; }
        public void SetFloat(string propertyName, float value) { values[propertyName] = value; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { values[propertyName + "_ST.offset"] = offset; }
        internal override Object CloneAsset() { return new Material(this); }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0], instances;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        /// <summary>
        /// These bounds are a unit cube at the transform's position scaled by lossyScale, not the
        /// world bounds of the mesh or sprite as in Unity.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(Vector3.one, transform.lossyScale)); } }
        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { shared = new[] { value }; instances = null; }
        }
        public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = (Material[])value.Clone(); instances = null; } }
        // As in Unity, `materials` gives this renderer its own copies of the shared materials.
        public Material[] materials
        {
            get
            {
                if (instances == null) instances = System.Array.ConvertAll(shared, m => m == null ? null : new Material(m) { name = m.name + " (Instance)" });
                return (Material[])instances.Clone();
            }
            set { shared = instances = (Material[])value.Clone(); }
        }
    }
    public class MeshRenderer : Renderer { }
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public sealed class Camera : Behaviour
    {
        public int cullingMask { get; set; } = -1;
        public float orthographicSize { get; set; } = 5;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        // An orthographic camera over the whole screen: screen pixels to world space.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float half = Screen.height / 2f;
            Vector3 local = new Vector3((p.x - Screen.width / 2f) / half * orthographicSize, (p.y - half) / half * orthographicSize, p.z);
            return transform.position + transform.rotation * local;
        }
    }

    public static class GeometryUtility
    {
        // The six planes of an orthographic camera's view box (normals pointing inward).
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform t = camera.transform;
            float h = camera.orthographicSize, w = h * Screen.width / Screen.height;
            Vector3 c = t.position, r = t.right, u = t.up, f = t.forward;
            return new[]
            {
                new Plane(r, c - r * w), new Plane(-r, c + r * w), new Plane(u, c - u * h), new Plane(-u, c + u * h),
                new Plane(f, c + f * camera.nearClipPlane), new Plane(-f, c + f * camera.farClipPlane)
            };
        }
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane p in planes)
            {
                Vector3 n = p.normal, e = bounds.extents;
                float reach = System.Math.Abs(n.x) * e.x + System.Math.Abs(n.y) * e.y + System.Math.Abs(n.z) * e.z;
                if (p.GetDistanceToPoint(bounds.center) + reach < 0) return false;
            }
            return true;
        }
    }

    public struct CharacterInfo
    {
        public int advance { get; set; }
    }
    public sealed class Font : Object
    {
        // No glyphs are rasterised: an advance of half the size for narrow (Latin) characters, the full size for others.
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            info = new CharacterInfo { advance = ch < 0x2E80 ? (size + 1) / 2 : size };
            // This always returns true; Unity returns false for a character that is not in the
            // font's texture.
            return true;
        }
    }

    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constantMax { get; set; }
            public MinMaxCurve(float constant) : this() { constantMax = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get { return system.emissionEnabled; } set { system.emissionEnabled = value; } }
            public MinMaxCurve rate { get { return system.emissionRate; } set { system.emissionRate = value; } }
        }
        bool emissionEnabled = true;
        MinMaxCurve emissionRate = 10;
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public float duration { get; set; } = 5;
        public bool loop { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets isPlaying here: nothing is emitted and isPlaying never goes back to
        /// false, whereas Unity stops a non-looping system once its particles are gone.
        /// </summary>
        public void Play() { isPlaying = true; }
    }
}
