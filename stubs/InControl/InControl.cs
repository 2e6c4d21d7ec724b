// Stand-in for the InControl package: one plain input device that the host presses (no gamepad,
// no touch screen). A control pressed with Press() is down in the next frame only; Hold(true) keeps
// it down from the next frame until Hold(false). The touch manager and touch buttons only keep
// their settings.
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
	}
}
