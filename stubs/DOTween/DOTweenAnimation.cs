// Stand-in for DOTween's DOTweenAnimation component (namespace DG.Tweening): no tween is run, the
// component only keeps whether it plays and how many times it was played and restarted.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		public bool isPlaying;
		public int playCount;
		public int restartCount;

		public void DOPlay()
		{
			isPlaying = true;
			playCount++;
		}

		/// <summary>Rewinds to the start and plays again.</summary>
		public void DORestart(bool fromHere)
		{
			isPlaying = true;
			restartCount++;
		}
	}
}
