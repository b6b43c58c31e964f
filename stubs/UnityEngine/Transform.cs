// Stand-in for the engine's Transform and RectTransform: a parent, ordered children and plain position,
// scale and rotation values. World position is the parent's world position plus localPosition; there is
// no layout, and rotation and scale do not move children.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        /// <summary>
        /// Keeps the world position, as the engine does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            position = world;
            if (wasActive != gameObject.activeInHierarchy)
                Engine.RefreshActive(gameObject);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
