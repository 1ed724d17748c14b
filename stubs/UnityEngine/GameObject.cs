// Stand-in for UnityEngine's GameObject: only the named scene object the files alias (no scene graph is simulated).
namespace UnityEngine
{
    public sealed class GameObject
    {
    }
}
