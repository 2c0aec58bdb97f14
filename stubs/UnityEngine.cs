// Stand-in for the Unity engine: only the component base class that plug-ins derive from.
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }
}
