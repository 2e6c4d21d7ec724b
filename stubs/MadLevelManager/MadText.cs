// Stand-in for the Mad Level Manager package (MadText): a text label; it keeps the text it is given.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager
{
	public class MadText : MonoBehaviour
	{
		public string text;
	}
}
