// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy (parent, SetParent, children),
// local and world position, rotation and scale, right/up, Rotate. Find(path) creates a blank child
// for each missing name on the path, as the absent scene would hold it. Every object carries a
// RectTransform, so UI code finds one wherever it asks.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        [NonSerialized] internal Vector3 localPos;
        [NonSerialized] internal Quaternion localRot = Quaternion.identity;
        [NonSerialized] internal Vector3 localScl = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentTransform) return;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            bool wasActive = go.activeInHierarchy;
            List<GameObject> wasActiveList = wasActive ? Lifecycle.ActiveSubtree(go) : null;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.RemoveRoot(go);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Engine.AddRoot(go);
            if (worldPositionStays)
            {
                Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
                localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
                localRot = newParent == null ? rot : Quaternion.Inverse(newParent.rotation) * rot;
                position = pos;
            }
            bool nowActive = go.activeInHierarchy;
            if (nowActive && !wasActive) Lifecycle.Activated(go);
            else if (!nowActive && wasActive) Lifecycle.Deactivated(wasActiveList);
        }

        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        public Vector3 localPosition
        {
            get { return localPos; }
            set { localPos = value; }
        }

        public Vector3 localScale
        {
            get { return localScl; }
            set { localScl = value; }
        }

        public Quaternion localRotation
        {
            get { return localRot; }
            set { localRot = value; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
            set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = localPos + localRot * Vector3.Scale(localScl, p);
            return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRot) * (inParent - localPos);
            return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
        }

        public void Rotate(Vector3 eulers)
        {
            localRot = localRot * Quaternion.Euler(eulers);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRot = localRot * Quaternion.AngleAxis(angle, axis);
        }

        /// <summary>
        /// Unlike Unity, whose Find returns null when no child matches a name on the path, this
        /// stub creates a blank GameObject for each missing name, parents it without keeping its
        /// world position, and carries on, so it never returns null; children flagged destroyed are
        /// passed over.
        /// </summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.go.name == part && !c.destroyed) { next = c; break; }
                if (next == null)
                {
                    GameObject child = new GameObject(part, go.isAsset);
                    child.transform.SetParent(t, false);
                    next = child.transform;
                }
                t = next;
            }
            return t;
        }
    }

    /// <summary>
    /// Unity's RectTransform also has anchors, pivot and rect; this stub keeps only sizeDelta, as a
    /// plain field that nothing here lays out.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
