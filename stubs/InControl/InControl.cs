// Stand-in for the InControl package: one plain input device that the host presses (no gamepad,
// no touch screen). A control pressed with Press() is down in the next frame only; Hold(true) keeps
// it down from the next frame until Hold(false). A touch button passes a host tap on to its control
// only while it and the scene's touch manager are switched on.
using System;
using UnityEngine;

namespace InControl
{
	public class InputControl
	{
		// Frames (Time.frameCount) in which the control goes down and comes back up.
		int downFrame = -1;
		int upFrame = -1;

		bool DownIn(int frame) { return downFrame <= frame && frame < upFrame; }

		public bool IsPressed { get { return DownIn(Time.frameCount); } }

		public bool WasPressed { get { return Time.frameCount == downFrame && downFrame < upFrame; } }

		/// <summary>Host: down in the next frame, released in the one after.</summary>
		public void Press()
		{
			downFrame = Time.frameCount + 1;
			upFrame = downFrame + 1;
		}

		/// <summary>Host: held down (true) or released (false) from the next frame on.</summary>
		public void Hold(bool held)
		{
			int next = Time.frameCount + 1;
			if (held)
			{
				if (!DownIn(next)) downFrame = next;
				upFrame = int.MaxValue;
			}
			else if (DownIn(next))
			{
				upFrame = next;
			}
		}
	}

	public class InputDevice
	{
		public readonly InputControl Action1 = new InputControl();
		public readonly InputControl Action2 = new InputControl();
		public readonly InputControl Action3 = new InputControl();
		public readonly InputControl RightTrigger = new InputControl();
	}

	public static class InputManager
	{
		static InputDevice activeDevice;

		static InputManager()
		{
			HostLoop.OnReset += () => activeDevice = null;
		}

		public static InputDevice ActiveDevice
		{
			get
			{
				if (activeDevice == null) activeDevice = new InputDevice();
				return activeDevice;
			}
		}
	}

	public class TouchManager : MonoBehaviour
	{
		public bool controlsEnabled = true;
		/// <summary>A touch turns the controls back on.</summary>
		public bool enableControlsOnTouch;
	}

	/// <summary>A touch button of the game's controls.</summary>
	public class TouchButtonControl : MonoBehaviour
	{
		/// <summary>The device control the button feeds, e.g. the device's Action1 for jump.</summary>
		public InputControl target;

		// A touch reaches the button only while it is shown and enabled, and the scene's touch
		// manager is enabled with its controls on.
		bool Reaches()
		{
			TouchManager manager = FindObjectOfType<TouchManager>();
			return isActiveAndEnabled && manager != null && manager.enabled && manager.controlsEnabled;
		}

		/// <summary>Host: a tap on the button.</summary>
		public void Press()
		{
			if (Reaches()) target.Press();
		}

		/// <summary>Host: a finger kept on the button (true) or lifted (false).</summary>
		public void Hold(bool held)
		{
			if (!held || Reaches()) target.Hold(held);
		}
	}
}
