// Stand-in for Unity 4's built-in components and assets. Rendering, sound and particles only keep
// their values; the orthographic Camera maps viewport and screen points to the world, and
// BoxCollider2D tests points against its world rectangle.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private bool m_enabled = true;
        private Material m_material;
        private Material[] m_materials;

        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        /// <summary>
        /// Unity reports whether any camera can see the renderer, but this stub only checks that it
        /// is enabled and its object is active in the hierarchy.
        /// </summary>
        public bool isVisible { get { return m_enabled && gameObject.activeInHierarchy; } }
        public Material material { get { return m_material ?? (m_material = new Material()); } set { m_material = value; } }

        public Material[] materials
        {
            get { return m_materials ?? (m_materials = new[] { material }); }
            set { m_materials = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextAlignment { Left, Center, Right }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public TextAnchor anchor;
        public TextAlignment alignment;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public int renderQueue;
        public Shader shader;
        public Vector2 mainTextureOffset;

        /// <summary>
        /// The property name is ignored and the main texture offset is always set, unlike Unity,
        /// which sets the named texture property.
        /// </summary>
        public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
        internal Material copy() { return (Material)MemberwiseClone(); }
    }

    public class Shader : Object
    {
        /// <summary>
        /// This always gives a new Shader, whereas Unity returns null for a name it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Sprite : Object
    {
        public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
    }

    public class Texture2D : Object { }
    public class AudioClip : Object { }

    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;
        public bool isPlaying;
        public int emitted;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void Clear() { emitted = 0; }
        public void Emit(int count) { emitted += count; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public AudioClip clip;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// This does nothing here, whereas Unity plays the clip from a temporary object at that
        /// position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        private Matrix4x4 m_projection;
        private bool m_projection_set;

        public int pixelWidth { get { return (int)(rect.width * Screen.width); } }
        public int pixelHeight { get { return (int)(rect.height * Screen.height); } }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_projection_set) return m_projection;
                // Unity's default orthographic projection, centred on the camera.
                Matrix4x4 m = default(Matrix4x4);
                // The projection is built as orthographic even when orthographic is false, where
                // Unity would use a perspective projection.
                m[0, 0] = 1f / (orthographicSize * pixelWidth / pixelHeight);
                m[1, 1] = 1f / orthographicSize;
                m[2, 2] = -2f / (farClipPlane - nearClipPlane);
                m[2, 3] = -(farClipPlane + nearClipPlane) / (farClipPlane - nearClipPlane);
                m[3, 3] = 1f;
                return m;
            }
            set { m_projection = value; m_projection_set = true; }
        }

        /// <summary>Viewport (0..1, z = distance in front of the camera) to world, through the projection.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Matrix4x4 p = projectionMatrix;
            float clip_x = position.x * 2f - 1f;
            float clip_y = position.y * 2f - 1f;
            Vector3 view = new Vector3((clip_x - p[0, 3]) / p[0, 0], (clip_y - p[1, 3]) / p[1, 1], position.z);
            return transform.position + transform.rotation * view;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3((position.x - rect.x * Screen.width) / pixelWidth, (position.y - rect.y * Screen.height) / pixelHeight, position.z));
        }
    }

    public class Collider2D : Behaviour
    {
        public virtual bool OverlapPoint(Vector2 point) { return false; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 center;

        public override bool OverlapPoint(Vector2 point)
        {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            Vector3 scale = transform.lossyScale;
            Vector3 middle = transform.position + new Vector3(center.x * scale.x, center.y * scale.y, 0f);
            float half_w = Math.Abs(size.x * scale.x) / 2f;
            float half_h = Math.Abs(size.y * scale.y) / 2f;
            return Math.Abs(point.x - middle.x) <= half_w && Math.Abs(point.y - middle.y) <= half_h;
        }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        public float angularVelocity;
        public bool sleeping;

        public void WakeUp() { sleeping = false; }
        /// <summary>
        /// The force goes straight into velocity, with no mass and no physics step as in Unity.
        /// </summary>
        public void AddForce(Vector2 force) { velocity += force; }
        public void AddTorque(float torque) { angularVelocity += torque; }
    }
}
