// Stand-in for the engine's AI namespace: a placeholder so that `using UnityEngine.AI;` compiles.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
    }
}
