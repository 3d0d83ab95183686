// Stand-ins for namespaces that the game's files only name in `using` (UnityEngine.SceneManagement,
// UnityEngine.SocialPlatforms, SmartLocalization, a localisation plug-in): a namespace needs a type
// to exist in a referenced assembly, so each holds one empty marker.
namespace UnityEngine.SceneManagement
{
	internal static class NamespaceMarker { }
}

namespace UnityEngine.SocialPlatforms
{
	internal static class NamespaceMarker { }
}

namespace SmartLocalization
{
	internal static class NamespaceMarker { }
}
