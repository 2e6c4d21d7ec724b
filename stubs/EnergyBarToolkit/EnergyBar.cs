// Stand-in for the Energy Bar Toolkit package: the bar (global namespace, as the game's scripts
// use it) keeps a whole current value that is brought within min and max every frame, so a script
// may set the current value before the maximum. The renderers only keep their settings.
using System;
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public int valueCurrent = 100;
	public int valueMin = 0;
	public int valueMax = 100;

	/// <summary>The current value (a shop upgrade bar shows its level with it).</summary>
	public int value
	{
		get { return valueCurrent; }
		set { valueCurrent = value; }
	}

	void Update()
	{
		valueCurrent = Mathf.Clamp(valueCurrent, valueMin, valueMax);
	}
}

namespace EnergyBarToolkit
{
	public class FilledRendererUGUI : MonoBehaviour
	{
		public Color spriteBarColor = Color.white;
	}

	public class RepeatedRendererUGUI : MonoBehaviour
	{
		public int repeatCount = 5;
	}

	/// <summary>Animates the last icon of a repeated bar while enabled (nothing is drawn here).</summary>
	public class RepeatedUGUILastIconAnimator : MonoBehaviour
	{
	}

	/// <summary>
	/// Placed on a trigger: when an object tagged "Player" enters it, takes
	/// onTriggerEnterAction.changeBarValue off the action's bar (kept within min and max).
	/// </summary>
	public class SimpleEvent : MonoBehaviour
	{
		[Serializable]
		public class BarAction
		{
			public EnergyBar energyBar;
			public float changeBarValue;
		}

		public BarAction onTriggerEnterAction = new BarAction();

		void OnTriggerEnter2D(Collider2D other)
		{
			if (other.gameObject.tag != "Player") return;
			EnergyBar bar = onTriggerEnterAction.energyBar;
			int value = bar.valueCurrent - Mathf.RoundToInt(onTriggerEnterAction.changeBarValue);
			bar.valueCurrent = Mathf.Clamp(value, bar.valueMin, bar.valueMax);
		}
	}
}
