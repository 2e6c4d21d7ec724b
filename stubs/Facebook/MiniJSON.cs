// Stand-in for the Facebook SDK's Facebook.MiniJSON namespace: the game only names it in a
// `using`, so it holds nothing but this marker, which makes the namespace exist.
namespace Facebook.MiniJSON
{
	internal static class NamespaceMarker
	{
	}
}
