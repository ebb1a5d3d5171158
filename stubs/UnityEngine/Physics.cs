// Stand-in for the Unity engine (Unity is the host of src/ and is not here): colliders, character
// controller, rigidbody, raycasts and navigation. For now they only hold their values: no ray hits and
// a controller's move is not stopped by anything.
using UnityEngine.AI;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public class BoxCollider : Collider { public Vector3 size = new Vector3(1, 1, 1); }

    public class CharacterController : Collider
    {
        public float height = 2, radius = 0.5f;
        public bool isGrounded;
        public void Move(Vector3 motion) { transform.position = transform.position + motion; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public void AddForce(Vector3 force) { velocity = velocity + force; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Transform transform;
        public Rigidbody rigidbody;
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public Vector3 moveDirection;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(origin, direction, out RaycastHit hit, maxDistance); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
    }
}

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, remainingDistance;
        public NavMeshPathStatus pathStatus;
        Vector3 destination;
        public void SetDestination(Vector3 target) { destination = target; }
    }
}
