// Stand-in for the Unity engine (UnityEngine.dll): cameras, colliders, rigidbodies and rays.
// Colliders are spheres of their radius around their object's position. Rigidbodies move by
// their velocity; no gravity is simulated. A moving collider that starts to overlap another
// sends OnCollisionEnter to the scripts of both.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main { get { return Host.Live<Camera>().Find(c => c.tag == "MainCamera"); } }

        public Ray ViewportPointToRay(Vector3 position)
        {
            var h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * 2;
            var local = new Vector3((position.x - 0.5f) * h * Screen.width / Screen.height, (position.y - 0.5f) * h, 1);
            return new Ray(transform.position, transform.TransformDirection(local));
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool isKinematic;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public void MovePosition(Vector3 position) { transform.position = position; }

        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime / mass; }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" }, layerName);
        }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo); }

        /// <summary>
        /// Hits the nearest enabled collider on an active object that is not on layer 2 (Ignore
        /// Raycast); a collider that holds the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            var dir = direction.normalized;
            foreach (var c in Colliders().Where(c => c.gameObject.layer != 2))
            {
                var oc = origin - c.transform.position;
                var b = Vector3.Dot(oc, dir);
                var disc = b * b - oc.sqrMagnitude + c.radius * c.radius;
                if (oc.sqrMagnitude <= c.radius * c.radius || disc < 0)
                    continue;
                var t = -b - (float)Math.Sqrt(disc);
                if (t < 0 || t >= hitInfo.distance)
                    continue;
                var point = origin + dir * t;
                hitInfo = new RaycastHit { point = point, normal = (point - c.transform.position).normalized, distance = t, collider = c };
            }
            return hitInfo.collider != null;
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
        {
            if (ignore)
                ignored.Add((collider1, collider2));
            else
                ignored.Remove((collider1, collider2));
        }

        static List<Collider> Colliders() { return Host.Live<Collider>().Where(c => c.enabled).ToList(); }

        internal static void Step()
        {
            foreach (var body in Host.Live<Rigidbody>().Where(r => !r.isKinematic))
            {
                var v = body.velocity;
                var frozen = body.constraints;
                v = new Vector3(frozen.HasFlag(RigidbodyConstraints.FreezePositionX) ? 0 : v.x,
                    frozen.HasFlag(RigidbodyConstraints.FreezePositionY) ? 0 : v.y,
                    frozen.HasFlag(RigidbodyConstraints.FreezePositionZ) ? 0 : v.z);
                body.position += v * Time.deltaTime;
            }
            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in colliders.Where(c => c.rigidbody && !c.rigidbody.isKinematic && c.rigidbody.velocity.sqrMagnitude > 0))
                foreach (var b in colliders)
                {
                    if (a.gameObject == b.gameObject || now.Contains((b, a)) || ignored.Contains((a, b)) || ignored.Contains((b, a))
                        || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a)))
                        continue;
                    // Only OnCollisionEnter is sent here; Unity also sends OnCollisionStay while a
                    // contact lasts and OnCollisionExit when it ends, which this stub never sends.
                    foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Host.Send(script, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    foreach (var script in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Host.Send(script, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            touching = now;
        }
    }
}
