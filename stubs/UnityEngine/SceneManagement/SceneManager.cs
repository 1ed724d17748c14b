// Stand-in for UnityEngine.SceneManagement's SceneManager: the namespace is imported by the code but nothing in it is called.
namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
    }
}
