// Stand-in for the InControl package: one plain input device that the host presses (no gamepad,
// no touch screen). A control pressed with Press() is down in the next frame only; Hold(true) keeps
// it down from the next frame until Hold(false). The touch buttons press their control only while
// the button and the touch manager are enabled and the manager's controls are on.
using System;
using UnityEngine;

namespace InControl
{
	public enum InputControlType { Action1, Action2, Action3, RightTrigger }

	public class InputControl
	{
		// Frames (Time.frameCount) in which the control goes down and comes back up.
		int downFrame = -1;
		int upFrame = -1;

		bool DownIn(int frame) { return downFrame <= frame && frame < upFrame; }

		public bool IsPressed { get { return DownIn(Time.frameCount); } }

		public bool WasPressed { get { return Time.frameCount == downFrame && downFrame < upFrame; } }

		public bool WasReleased { get { return Time.frameCount == upFrame && downFrame < upFrame; } }

		public float Value { get { return IsPressed ? 1f : 0f; } }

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

		public InputControl GetControl(InputControlType control)
		{
			switch (control)
			{
				case InputControlType.Action1: return Action1;
				case InputControlType.Action2: return Action2;
				case InputControlType.Action3: return Action3;
				default: return RightTrigger;
			}
		}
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
		internal static TouchManager current;

		static TouchManager()
		{
			HostLoop.OnReset += () => current = null;
		}

		public bool controlsEnabled = true;
		/// <summary>A touch turns the controls back on.</summary>
		public bool enableControlsOnTouch;

		void OnEnable()
		{
			current = this;
		}
	}

	/// <summary>A touch button that drives one control of the active device.</summary>
	public class TouchButtonControl : MonoBehaviour
	{
		public InputControlType target = InputControlType.Action1;

		/// <summary>Host: a tap on the button (see InputControl.Press).</summary>
		public void Press()
		{
			if (Reaches()) InputManager.ActiveDevice.GetControl(target).Press();
		}

		/// <summary>Host: the finger stays on the button (true) or lifts (false; always lets go).</summary>
		public void Hold(bool held)
		{
			if (!held || Reaches()) InputManager.ActiveDevice.GetControl(target).Hold(held);
		}

		bool Reaches()
		{
			TouchManager manager = TouchManager.current;
			if (!isActiveAndEnabled || manager == null || !manager.isActiveAndEnabled) return false;
			if (manager.enableControlsOnTouch) manager.controlsEnabled = true;
			return manager.controlsEnabled;
		}
	}
}
