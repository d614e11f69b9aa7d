// Stand-in for UnityEngine.Transform (Unity 4 engine), for running the game's scripts outside Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Place of an object and its link to parent and children. Kept plain: the world position
    /// is the parent's position plus the local one; rotation and scale are not applied.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        private Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 localEulerAngles { get; set; }

        /// <summary>Plain: the same as localRotation.</summary>
        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        public Vector3 position
        {
            get
            {
                return ReferenceEquals(parentTransform, null) ? localPosition : parentTransform.position + localPosition;
            }
            set
            {
                localPosition = ReferenceEquals(parentTransform, null) ? value : value - parentTransform.position;
            }
        }

        /// <summary>Setting it keeps the local values and moves the object to the new parent (null: a scene root).</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (ReferenceEquals(value, parentTransform))
                {
                    return;
                }
                SetParentKeepLocal(value);
                GameObject obj = gameObject;
                if (!obj.isPrefab && obj.activeInHierarchy)
                {
                    Engine.WakeHierarchy(obj);
                }
            }
        }

        /// <summary>Moves between parents' child lists and the scene's roots, without lifecycle calls.</summary>
        internal void SetParentKeepLocal(Transform newParent)
        {
            GameObject obj = gameObject;
            if (!ReferenceEquals(parentTransform, null))
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                Engine.RemoveRoot(obj);
            }
            parentTransform = newParent;
            if (!ReferenceEquals(newParent, null))
            {
                newParent.children.Add(this);
            }
            else if (!obj.isPrefab && !obj.destroyed)
            {
                Engine.AddRoot(obj);
            }
        }

        /// <summary>Cuts the link to the parent (or the roots) of an object that is going away.</summary>
        internal void Detach()
        {
            if (!ReferenceEquals(parentTransform, null))
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                Engine.RemoveRoot(gameObject);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>A direct child by name; "a/b" goes one level per step. Null when not found.</summary>
        public Transform FindChild(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (!child.destroyed && child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (ReferenceEquals(next, null))
                {
                    return null;
                }
                current = next;
            }
            return current;
        }
    }
}
