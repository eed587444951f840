// Stand-in for the Unity engine (UnityEngine): Renderer, Material, Camera, Ray, colliders and Physics.Raycast.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled { get; set; } = true;
        public Material material { get { if (mat == null) mat = new Material(); return mat; } set { mat = value; } }
    }
    public class MeshRenderer : Renderer { }

    public class Collider : Component { public bool enabled { get; set; } = true; }
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Camera : Behaviour
    {
        internal static Camera mainCamera;
        public static Camera main { get { if (mainCamera == null) mainCamera = new Camera(); return mainCamera; } }
        /// <summary>
        /// Unlike Unity, which projects through the camera, this stub casts every screen point
        /// straight along +z from z = -1000 at the same x and y.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -1000), new Vector3(0, 0, 1)); }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
        /// <summary>
        /// Unlike Unity, this stub ignores distance and tests only enabled BoxColliders, by x and y
        /// extent alone; the box whose centre has the smallest z wins.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            float best = float.MaxValue;
            foreach (GameObject g in Engine.objects)
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.comps)
                {
                    BoxCollider box = c as BoxCollider;
                    if ((object)box == null || !box.enabled) continue;
                    Vector3 s = g.transform.lossyScale, p = g.transform.position + Vector3.Scale(box.center, s);
                    float hx = System.Math.Abs(box.size.x * s.x) / 2, hy = System.Math.Abs(box.size.y * s.y) / 2;
                    if (System.Math.Abs(ray.origin.x - p.x) > hx || System.Math.Abs(ray.origin.y - p.y) > hy || p.z >= best) continue;
                    best = p.z;
                    found = true;
                    hitInfo = new RaycastHit { collider = box, point = new Vector3(ray.origin.x, ray.origin.y, p.z), distance = p.z - ray.origin.z };
                }
            }
            return found;
        }
    }
}
