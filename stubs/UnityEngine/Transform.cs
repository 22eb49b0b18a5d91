// Stand-in for the Unity engine (UnityEngine): the transform hierarchy. Positions add up along
// the parents; rotation and scale are kept as values only.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 eulerAngles { get; private set; }

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (ReferenceEquals(_parent, value)) return;
                bool was = gameObject.activeInHierarchy;
                if (_parent != null) _parent.children.Remove(this);
                else StandIn.Engine.roots.Remove(gameObject);
                _parent = value;
                if (value != null)
                {
                    value.children.Add(this);
                    if (value.gameObject.placeholder) gameObject.placeholder = true;
                }
                else if (gameObject.inScene) StandIn.Engine.roots.Add(gameObject);
                StandIn.Engine.ActivationChanged(gameObject, was);
            }
        }

        public Vector3 position
        {
            // Only sums the parents' offsets; Unity also applies each parent's rotation and scale.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Transform Find(string n)
        {
            if (destroyed) return null;
            Transform current = this;
            foreach (var part in n.Split('/'))
            {
                Transform next = null;
                foreach (var child in current.children)
                {
                    if (child.gameObject.name == part && !child.destroyed) { next = child; break; }
                }
                if (next == null)
                {
                    // Under a placeholder, a missing child is created here instead of giving null
                    // as Unity's Find does.
                    if (!current.gameObject.placeholder) return null;
                    next = new GameObject(part, false) { placeholder = true }.transform;
                    next.gameObject.inScene = current.gameObject.inScene;
                    next.parent = current;
                }
                current = next;
            }
            return current;
        }

        public Transform FindChild(string n) { return Find(n); }

        public void DetachChildren()
        {
            foreach (var child in children.ToArray()) child.parent = null;
        }

        public Vector3 InverseTransformPoint(Vector3 position) { return position - this.position; }

        /// <summary>
        /// Adds the angles instead of composing rotations, and localRotation is left unchanged.
        /// </summary>
        public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place here; Unity reorders root objects too.
            if (_parent == null) return;
            _parent.children.Remove(this);
            _parent.children.Insert(System.Math.Min(index, _parent.children.Count), this);
        }

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
        }
    }
}
