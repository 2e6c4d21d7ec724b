// Stand-in for UnityEngine.SocialPlatforms: the scripts only import these namespaces.
namespace UnityEngine.SocialPlatforms
{
	public interface ILeaderboard { string id { get; set; } }
	public interface IAchievement { string id { get; set; } double percentCompleted { get; set; } }
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class Leaderboard : ILeaderboard { public string id { get; set; } }
	public class Achievement : IAchievement { public string id { get; set; } public double percentCompleted { get; set; } }
}
