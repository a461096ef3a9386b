// Stand-in for Unity (UnityEngine core): logging, cameras, 2D physics, canvases, textures, materials, Resources and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        internal static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);

        /// <summary>The Scene view is not drawn here.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
    }

    /// <summary>An orthographic camera looking along z.</summary>
    public class Camera : Behaviour
    {
        private static readonly List<Camera> All = new List<Camera>();
        internal float orthographicSize = 5;

        public Camera() { All.Add(this); }

        /// <summary>
        /// Any active and enabled camera can be returned here, with the first one made winning,
        /// while Unity's Camera.main picks only a camera tagged MainCamera.
        /// </summary>
        public static Camera main => All.FirstOrDefault(c => c != null && c.isActiveAndEnabled);

        private float HalfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var p = transform.position;
            // The input z is returned as world z and the camera's rotation is ignored, while Unity
            // places the point z units in front of the camera.
            return new Vector3(p.x + (position.x / Screen.width * 2 - 1) * HalfWidth,
                p.y + (position.y / Screen.height * 2 - 1) * orthographicSize, position.z);
        }

        internal Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = transform.position;
            return new Vector3(((position.x - p.x) / HalfWidth + 1) / 2 * Screen.width,
                ((position.y - p.y) / orthographicSize + 1) / 2 * Screen.height, position.z - p.z);
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>With no camera (a Screen Space Overlay canvas) world units are screen pixels.</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) =>
            cam == null ? worldPoint : cam.WorldToScreenPoint(worldPoint);

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam == null ? screenPoint : cam.ScreenToWorldPoint(screenPoint);
            // The rect's rotation is ignored here, while Unity's local point follows it.
            var d = world - rect.position;
            var s = rect.lossyScale;
            localPoint = new Vector2(d.x / s.x, d.y / s.y);
            return true;
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>The nearest active box on the layers of the mask that the ray meets within maxDistance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var dir = direction.normalized;
            var best = new RaycastHit2D();
            float bestT = distance;
            foreach (var root in GameObject.roots.ToList())
            foreach (var box in root.GetComponentsInChildren<BoxCollider2D>())
            {
                if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                // Boxes are treated as axis-aligned and their rotation is ignored, unlike in
                // Unity's 2D physics.
                var s = box.transform.lossyScale;
                Vector2 center = box.transform.position;
                var half = new Vector2(box.size.x * s.x / 2, box.size.y * s.y / 2);
                if (Slab(origin.x, dir.x, center.x - half.x, center.x + half.x, out var n1, out var f1) &&
                    Slab(origin.y, dir.y, center.y - half.y, center.y + half.y, out var n2, out var f2))
                {
                    float tNear = Math.Max(Math.Max(n1, n2), 0), tFar = Math.Min(f1, f2);
                    if (tNear <= tFar && tNear <= bestT)
                    {
                        bestT = tNear;
                        best = new RaycastHit2D { collider = box, point = origin + dir * tNear };
                    }
                }
            }
            return best;
        }

        private static bool Slab(float o, float d, float min, float max, out float near, out float far)
        {
            if (Math.Abs(d) < 1e-7f)
            {
                near = float.NegativeInfinity;
                far = float.PositiveInfinity;
                return o >= min && o <= max;
            }
            float a = (min - o) / d, b = (max - o) / d;
            near = Math.Min(a, b);
            far = Math.Max(a, b);
            return true;
        }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1;
    }

    public class Texture : Object { }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();

        public void SetFloat(string name, float value) => _floats[name] = value;
        public float GetFloat(string name) => _floats.TryGetValue(name, out var v) ? v : 0;
        public void SetTexture(string name, Texture value) => _textures[name] = value;
    }

    public static class Graphics
    {
        /// <summary>The renderer is not rebuilt: nothing is drawn.</summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class Resources
    {
        /// <summary>Loads a file of the Resources folder beside the program by its path without extension.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            var file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
            if (file == null) return null;
            // Every file found becomes an empty Texture named by the path, so a request for
            // another type such as Sprite gives null, while Unity loads the asset as the type
            // asked for.
            var asset = new Texture { name = path };
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Imported by the scenes only; the start program loads scenes.</summary>
    public static class SceneManager { }
}
