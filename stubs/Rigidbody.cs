// Stand-in for the engine's Rigidbody: physics is not simulated; MovePosition moves the object.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }
}
