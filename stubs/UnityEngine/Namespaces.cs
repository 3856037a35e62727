// Stand-in of the Unity engine: namespaces that SteamDWDLL imports but takes nothing from.
namespace UnityEngine.SceneManagement
{
    internal static class NamespacePlaceholder { }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    internal static class NamespacePlaceholder { }
}
