// Stand-in for the MTAssets namespace: the game only names it in a `using`, so it holds nothing
// but this marker, which makes the namespace exist.
namespace MTAssets
{
	internal static class NamespaceMarker
	{
	}
}
