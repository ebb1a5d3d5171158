// Stand-in for the Unity engine (Unity is the host of src/ and is not here): Transform, a hierarchy of
// positions and rotations (children follow their parent; scale is kept but does not pass to children).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// World position and rotation are composed up the parent chain and inverted on assignment, so
    /// SetParent can keep the world pose; parent scale never enters, unlike Unity, which scales
    /// child offsets by it.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Translate(Vector3 translation) { position = position + TransformDirection(translation); }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) { position = p; rotation = r; }
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }
}
