// Stand-in for the engine's physics and cameras: colliders are world-space boxes; each fixed step
// sends OnTriggerEnter / OnTriggerExit to both objects when a trigger starts or stops overlapping
// another collider; Raycast finds the nearest box, RaycastAll every box on the ray; a perspective
// camera maps screen points to rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal abstract (Vector3 centre, Vector3 size) Box { get; }
        /// <summary>The world-space box around the local box, turned and scaled with the object.</summary>
        internal (Vector3 min, Vector3 max) Bounds
        {
            // The box is widened to a world axis-aligned box, so a rotated collider covers more
            // space in overlaps and raycasts than Unity's oriented box does.
            get
            {
                var (c, s) = Box;
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = c + Vector3.Scale(s / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                    Vector3 w = transform.TransformPoint(corner);
                    min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
                    max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
                }
                return (min, max);
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override (Vector3, Vector3) Box => (center, size);
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        internal override (Vector3, Vector3) Box => (center, new Vector3(radius * 2, height, radius * 2));
        /// <summary>
        /// This only shifts the position, with none of the collision, sliding or step handling that
        /// Unity's CharacterController.Move does.
        /// </summary>
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class Rigidbody : Component { }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static void Clear() => touching.Clear();
        static List<Collider> Colliders() => Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
            a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y && a.min.z <= b.max.z && a.max.z >= b.min.z;

        internal static void Step()
        {
            var all = Colliders();
            var bounds = all.Select(c => c.Bounds).ToList();
            var now = new HashSet<(Collider, Collider)>();
            // Pairs are reported even when neither side has a Rigidbody. Unity sends trigger
            // messages only when one of the two carries a Rigidbody or a CharacterController.
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && Overlap(bounds[i], bounds[j]))
                        now.Add((all[i], all[j]));
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Tell(pair, "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
                if (!pair.Item1.destroyed && !pair.Item2.destroyed && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy) Tell(pair, "OnTriggerExit");
            touching.Clear();
            touching.UnionWith(now);
        }
        static void Tell((Collider a, Collider b) pair, string message)
        {
            // Disabled scripts hear triggers too, as in the engine.
            foreach (var s in pair.a.gameObject.components.OfType<MonoBehaviour>().ToArray()) if (s.awoken && !s.destroyed) s.Send(message, pair.b);
            foreach (var s in pair.b.gameObject.components.OfType<MonoBehaviour>().ToArray()) if (s.awoken && !s.destroyed) s.Send(message, pair.a);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity);
        /// <summary>The nearest box the ray enters within the distance; triggers count, as by default.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = maxDistance;
            foreach (var c in Colliders())
            {
                float t0 = Enter(ray, c);
                if (t0 >= 0 && t0 <= best) { best = t0; hit = new RaycastHit { collider = c, point = ray.GetPoint(t0) }; }
            }
            return hit.collider != null;
        }
        /// <summary>Every box the ray enters, in no particular order.</summary>
        public static RaycastHit[] RaycastAll(Ray ray) =>
            Colliders().Select(c => (c, t0: Enter(ray, c))).Where(h => h.t0 >= 0).Select(h => new RaycastHit { collider = h.c, point = ray.GetPoint(h.t0) }).ToArray();
        /// <summary>How far along the ray it enters the collider's box, or -1 where it misses.</summary>
        static float Enter(Ray ray, Collider c)
        {
            var (min, max) = c.Bounds;
            // Because t0 starts at 0, a ray whose origin lies inside a box hits it at distance 0.
            // Unity's raycasts do not detect colliders they start inside.
            float t0 = 0, t1 = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
                float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
                float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z, hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return -1; continue; }
                float a = (lo - o) / d, b = (hi - o) / d;
                t0 = Math.Max(t0, Math.Min(a, b)); t1 = Math.Min(t1, Math.Max(a, b));
                if (t0 > t1) return -1;
            }
            return t0;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        /// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float TanHalf => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        float Aspect => (float)pixelWidth / pixelHeight;
        public Ray ScreenPointToRay(Vector3 p)
        {
            float x = (p.x / pixelWidth * 2 - 1) * TanHalf * Aspect, y = (p.y / pixelHeight * 2 - 1) * TanHalf;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }
        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * pixelWidth, (l.y / (l.z * TanHalf) + 1) / 2 * pixelHeight, l.z);
        }
    }
}
