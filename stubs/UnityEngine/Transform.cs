// Stand-in for Unity 4's Transform: the parent/child hierarchy and world position composed through
// the parents (translation, rotation, scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        /// <summary>
        /// localPosition, localRotation and localScale are public fields in this stub; in Unity
        /// they are properties.
        /// </summary>
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                Vector3 world_position = position;
                Quaternion world_rotation = rotation;
                Vector3 world_scale = lossyScale;
                set_parent_raw(value);
                position = world_position;
                rotation = world_rotation;
                Vector3 parent_scale = m_parent == null ? Vector3.one : m_parent.lossyScale;
                localScale = new Vector3(divide(world_scale.x, parent_scale.x), divide(world_scale.y, parent_scale.y), divide(world_scale.z, parent_scale.z));
            }
        }

        internal void set_parent_raw(Transform value)
        {
            if (m_parent != null) m_parent.m_children.Remove(this);
            m_parent = value;
            if (value != null) value.m_children.Add(this);
        }

        static float divide(float a, float b) { return b == 0f ? a : a / b; }

        public Transform root { get { return m_parent == null ? this : m_parent.root; } }

        /// <summary>
        /// Multiplies the scales axis by axis and ignores rotation; Unity's lossyScale also takes
        /// the parents' rotations into account.
        /// </summary>
        public Vector3 lossyScale
        {
            get
            {
                if (m_parent == null) return localScale;
                Vector3 p = m_parent.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
            set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
            set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 scaled = new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
            Vector3 in_parent = localPosition + localRotation * scaled;
            return m_parent == null ? in_parent : m_parent.TransformPoint(in_parent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 in_parent = m_parent == null ? point : m_parent.InverseTransformPoint(point);
            Vector3 unrotated = Quaternion.Inverse(localRotation) * (in_parent - localPosition);
            return new Vector3(divide(unrotated.x, localScale.x), divide(unrotated.y, localScale.y), divide(unrotated.z, localScale.z));
        }

        public int childCount { get { return m_children.Count; } }

        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list here; Unity
        /// throws a UnityException instead.
        /// </summary>
        public Transform GetChild(int index) { return m_children[index]; }

        public Transform FindChild(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.m_children)
                    if (child.name == part && !child.m_destroyed) { next = child; break; }
                if (next == null) return null;
                current = next;
            }
            return current;
        }

        public Transform Find(string name) { return FindChild(name); }

        public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }
    }
}
