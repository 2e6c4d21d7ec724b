// Stand-in for UnityEngine.SocialPlatforms: the scripts only import UnityEngine.SocialPlatforms and
// UnityEngine.SocialPlatforms.Impl, so it holds nothing but this marker, which makes both namespaces exist.
namespace UnityEngine.SocialPlatforms.Impl
{
	internal static class NamespaceMarker
	{
	}
}
