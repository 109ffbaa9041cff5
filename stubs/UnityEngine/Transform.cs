// Stand-in for UnityEngine.Transform and RectTransform: a parent, children, and local position, rotation
// (a quaternion) and scale, from which the world values are worked out.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] Transform _parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Vector3 s = lossyScale;
                bool was = gameObject.activeInHierarchy;
                SetParentLocal(value);
                position = p;
                rotation = r;
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
                Engine.ActiveChanged(gameObject, was);
            }
        }

        internal void SetParentLocal(Transform value)
        {
            if (_parent != null) _parent.children.Remove(this);
            _parent = value;
            if (value != null) value.children.Add(this);
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(rotation) * (point - position);
            Vector3 s = lossyScale;
            return new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// A plain field here, tied to neither sizeDelta nor position, while setting Unity's
        /// offsetMax changes both.
        /// </summary>
        public Vector2 offsetMax;
        /// <summary>
        /// Reads and writes localPosition as is, where Unity's anchoredPosition is measured from
        /// the anchors.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
