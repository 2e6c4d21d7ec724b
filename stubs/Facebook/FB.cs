// Stand-in for the Facebook SDK's FB class: the signed-in player's id, as SPFacebook holds it.
public static class FB
{
	/// <summary>Empty while signed out.</summary>
	public static string UserId
	{
		get { return SPFacebook.Instance.UserId; }
	}
}
