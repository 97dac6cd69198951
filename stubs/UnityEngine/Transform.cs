// Stand-in for Unity's Transform and RectTransform: hierarchy, sibling order, positions/scale/rotation as plain values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform() { }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public Vector3 localEulerAngles { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTransform != null)
                {
                    t = t.parentTransform;
                }
                return t;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                throw new UnityException("Transform child out of bounds");
            }
            return children[index];
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform c in children.ToList())
            {
                foreach (Transform d in c.SelfAndDescendants())
                {
                    yield return d;
                }
            }
        }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t.parentTransform)
            {
                if (t == parent)
                {
                    return true;
                }
            }
            return false;
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentTransform) || (p != null && p.IsChildOf(this)))
            {
                return;
            }
            GameObject go = gameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 worldPos = position, worldScale = lossyScale, worldEuler = eulerAngles;
            DetachFromParent();
            parentTransform = p;
            if (p != null)
            {
                p.children.Add(this);
            }
            else
            {
                go.inScene = true;
                PlayerLoop.roots.Add(go);
            }
            if (worldPositionStays)
            {
                position = worldPos;
                Vector3 ps = p != null ? p.lossyScale : new Vector3(1f, 1f, 1f);
                localScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
                eulerAngles = worldEuler;
            }
            go.HierarchyActiveChanged(wasActive);
        }

        internal void DetachFromParent()
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
                parentTransform = null;
            }
            else
            {
                PlayerLoop.roots.Remove(gameObject);
            }
        }

        private List<Transform> Siblings => parentTransform != null ? parentTransform.children : PlayerLoop.roots.Select(g => g.transform).ToList();
        public int GetSiblingIndex() => Siblings.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            if (parentTransform != null)
            {
                List<Transform> list = parentTransform.children;
                list.Remove(this);
                list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
            }
            else if (gameObject.inScene)
            {
                List<GameObject> list = PlayerLoop.roots;
                list.Remove(gameObject);
                list.Insert(Math.Max(0, Math.Min(index, list.Count)), gameObject);
            }
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        // Finds a child by name, or by path "a/b/c" below this transform.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        private static float Div(float a, float b) => b == 0f ? a : a / b;

        /// <summary>
        /// Multiplies local scales up the parent chain and ignores rotation, while Unity derives it
        /// from the world matrix, so under rotated, non-uniformly scaled parents Unity gives other
        /// values.
        /// </summary>
        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScale;
                for (Transform p = parentTransform; p != null; p = p.parentTransform)
                {
                    s = new Vector3(s.x * p.localScale.x, s.y * p.localScale.y, s.z * p.localScale.z);
                }
                return s;
            }
        }

        // World position = parent's position + local position scaled by the parent's scale (rotation ignored).
        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                {
                    return localPosition;
                }
                Vector3 pp = parentTransform.position, ps = parentTransform.lossyScale;
                return new Vector3(pp.x + localPosition.x * ps.x, pp.y + localPosition.y * ps.y, pp.z + localPosition.z * ps.z);
            }
            set
            {
                if (parentTransform == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 pp = parentTransform.position, ps = parentTransform.lossyScale;
                localPosition = new Vector3(Div(value.x - pp.x, ps.x), Div(value.y - pp.y, ps.y), Div(value.z - pp.z, ps.z));
            }
        }

        // World angles are the parent's angles plus the local ones (plain values).
        public Vector3 eulerAngles
        {
            get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
            set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        // Turns the forward axis toward the target: only the angles in the XY plane are tracked (2D game).
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            eulerAngles = new Vector3(eulerAngles.x, eulerAngles.y, (float)(Math.Atan2(d.y, d.x) * 180.0 / Math.PI));
        }
    }

    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// Taken directly as the x and y of localPosition, while Unity measures it from the
        /// anchors' reference point, so the two differ in Unity whenever the anchors do not sit at
        /// the parent's pivot.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }

        /// <summary>
        /// Sized by sizeDelta alone, while Unity adds the parent's size times (anchorMax -
        /// anchorMin). For example, stretched anchors 0..1 inside a 200-wide parent with
        /// sizeDelta.x 0 give width 0 here and 200 in Unity.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
