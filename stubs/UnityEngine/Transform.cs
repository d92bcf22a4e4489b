// Stand-in for Unity's engine: Transform and RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Acts as the local rotation: TransformPoint applies it beneath the parent, and SetParent
        /// leaves it unchanged, whereas Unity's rotation is the world rotation and reparenting
        /// keeps it.
        /// </summary>
        public Quaternion rotation;

        public Vector3 position
        {
            get => up == null ? localPosition : up.TransformPoint(localPosition);
            set => localPosition = up == null ? value : up.InverseTransformPoint(value);
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Transform parent
        {
            get => up;
            set => SetParent(value);
        }

        public int childCount => children.Count;

        internal Vector3 lossyScale => up == null ? localScale : Vector3.Scale(up.lossyScale, localScale);

        public void SetParent(Transform parent)
        {
            Vector3 world = position, scale = lossyScale;
            up?.children.Remove(this);
            up = parent;
            up?.children.Add(this);
            position = world;
            localScale = up == null ? scale : Unscale(scale, up.lossyScale);
        }

        /// <summary>
        /// An out-of-range index throws the List's ArgumentOutOfRangeException here, whereas Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation) => position += rotation * translation;

        Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPosition + rotation * Vector3.Scale(localScale, point);
            return up == null ? local : up.TransformPoint(local);
        }

        Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 turned = rotation.Undo((up == null ? point : up.InverseTransformPoint(point)) - localPosition);
            return Unscale(turned, localScale);
        }

        static Vector3 Unscale(Vector3 value, Vector3 scale) => new Vector3(Unscale(value.x, scale.x), Unscale(value.y, scale.y), Unscale(value.z, scale.z));

        static float Unscale(float value, float scale) => scale == 0 ? 0 : value / scale;

        // Takes the place of the object's first Transform (AddComponent<RectTransform>).
        internal void Take(Transform old)
        {
            localPosition = old.localPosition;
            localScale = old.localScale;
            rotation = old.rotation;
            up = old.up;
            if (up != null) up.children[up.children.IndexOf(old)] = this;
            children.AddRange(old.children);
            foreach (Transform child in children) child.up = this;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
