// Stand-in for the Unity engine's Transform: local and world position, Euler angles in degrees
// applied in Z, then X, then Y order, moves along the object's own axes, and the parent chain.
using System.Collections.Generic;
using Q = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 m_Euler;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }

        public Transform root { get { return parent == null ? this : parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Only the link changes, so the world position follows the new parent; Unity's
        /// SetParent(parent) keeps the world position instead.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
        }

        public Vector3 localEulerAngles
        {
            get { return m_Euler; }
            set { m_Euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        static float Wrap(float degrees)
        {
            degrees %= 360f;
            return degrees < 0 ? degrees + 360f : degrees;
        }

        static Q FromEuler(Vector3 e)
        {
            return Q.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad);
        }

        Q localRotation { get { return FromEuler(m_Euler); } }

        Q rotation { get { return parent == null ? localRotation : parent.rotation * localRotation; } }

        static Vector3 Rotate(Q q, Vector3 v)
        {
            var r = V.Transform(new V(v.x, v.y, v.z), q);
            return new Vector3(r.X, r.Y, r.Z);
        }

        public Vector3 eulerAngles
        {
            get { return parent == null ? m_Euler : ToEuler(rotation); }
            set
            {
                if (parent == null) { localEulerAngles = value; return; }
                localEulerAngles = ToEuler(Q.Inverse(parent.rotation) * FromEuler(value));
            }
        }

        static Vector3 ToEuler(Q q)
        {
            Vector3 f = Rotate(q, Vector3.forward), u = Rotate(q, Vector3.up), r = Rotate(q, Vector3.right);
            float x = Mathf.Asin(Mathf.Clamp(-f.y, -1, 1)), y = Mathf.Atan2(f.x, f.z), z = Mathf.Atan2(r.y, u.y);
            return new Vector3(Wrap(x * Mathf.Rad2Deg), Wrap(y * Mathf.Rad2Deg), Wrap(z * Mathf.Rad2Deg));
        }

        public Vector3 position
        {
            // Parent localScale is not applied here, unlike Unity, where a scaled parent also
            // scales the child's world position.
            get { return parent == null ? localPosition : parent.position + Rotate(parent.rotation, localPosition); }
            set { localPosition = parent == null ? value : Rotate(Q.Inverse(parent.rotation), value - parent.position); }
        }

        public Vector3 forward { get { return Rotate(rotation, Vector3.forward); } }
        public Vector3 right { get { return Rotate(rotation, Vector3.right); } }
        public Vector3 up { get { return Rotate(rotation, Vector3.up); } }

        /// <summary>A direction in this object's own axes, turned into world space.</summary>
        internal Vector3 TransformDirection(Vector3 direction) { return Rotate(rotation, direction); }

        public void Translate(float x, float y, float z) { Translate(x, y, z, Space.Self); }

        public void Translate(float x, float y, float z, Space relativeTo)
        {
            var v = new Vector3(x, y, z);
            position += relativeTo == Space.World ? v : TransformDirection(v);
        }

        /// <summary>
        /// Adds to the stored Euler angles, while Unity multiplies the local rotation by the new
        /// turn as a quaternion.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { localEulerAngles += new Vector3(xAngle, yAngle, zAngle); }

        public void Rotate(Vector3 eulers) { localEulerAngles += eulers; }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            eulerAngles = new Vector3(Mathf.Asin(-d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }
}
