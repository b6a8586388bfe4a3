// A plain stand-in for Unity's engine, written from what src/Program.cs calls; it does not rebuild Unity.
// Values, and the rays that find boxes: no rotation or scale.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;
        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }
    public struct Quaternion
    {
    }
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }
    public struct RaycastHit
    {
        public Transform transform;
    }
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
        internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
    }
    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }
    public static class Physics
    {
        /// <summary>
        /// Mask -1 takes every layer, including Ignore Raycast, which Unity's default leaves out.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) => Raycast(ray, out hit, distance, -1);
        // The nearest box of an active object, on a layer in the mask, that the ray reaches within the distance.
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
        {
            hit = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (var o in Player.scene)
            {
                var box = o.GetComponent<BoxCollider>();
                if (box == null || !o.live || (layerMask & 1 << o.layer) == 0)
                    continue;
                // The hit range starts at 0, so a box that already holds the ray's origin is hit
                // at distance 0. Unity does not report a collider the ray starts inside.
                float near = 0, far = distance;
                for (int axis = 0; axis < 3; axis++)
                {
                    float low = o.transform.position[axis] - box.size[axis] / 2 - ray.origin[axis], high = low + box.size[axis], step = ray.direction[axis];
                    if (step == 0)
                    {
                        if (low > 0 || high < 0)
                            far = -1;
                        continue;
                    }
                    near = System.Math.Max(near, System.Math.Min(low / step, high / step));
                    far = System.Math.Min(far, System.Math.Max(low / step, high / step));
                }
                if (near <= far && near < nearest)
                {
                    nearest = near;
                    hit.transform = o.transform;
                }
            }
            return hit.transform != null;
        }
    }
}
