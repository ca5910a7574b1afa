// Stand-in for the engine's UnityAction: a listener without arguments.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
