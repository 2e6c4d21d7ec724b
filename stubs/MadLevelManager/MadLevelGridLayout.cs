// Stand-in for the Mad Level Manager package (MadLevelGridLayout): the level-select grid, one page
// of icons per chapter. It draws nothing; the host turns the page (a swipe) by setting currentPage.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager
{
	public class MadLevelGridLayout : MonoBehaviour
	{
		// The page on screen, from 1.
		public int currentPage = 1;

		public int GetCurrentPageNumber()
		{
			return currentPage;
		}
	}
}
