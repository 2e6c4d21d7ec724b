// Stand-in for DOTween's DOTweenAnimation component (namespace DG.Tweening): no tween is run, the
// component only keeps how many times it was played and restarted.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		public int playCount;
		public int restartCount;

		public void DOPlay()
		{
			playCount++;
		}

		/// <summary>Rewinds to the start and plays again.</summary>
		public void DORestart(bool fromHere)
		{
			restartCount++;
		}
	}
}
