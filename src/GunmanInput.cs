using UnityEngine;
using InControl;

/// <summary>
/// Feeds GunmanController each frame: it runs at vitezaX (1 runs right, 0 stands) and reads jump,
/// slide and fire from the InControl device, where the touch buttons land.
/// </summary>
public class GunmanInput : MonoBehaviour {

	public float vitezaX = 1f;

	void Start () {
		GetComponent<GunmanController>().HandleInput += HandleInput;
	}

	void HandleInput (GunmanController controller) {
		InputDevice device = InputManager.ActiveDevice;
		// Action1 jumps (held and pressed this frame), Action3 slides, the right trigger fires
		// as in Buton_Foc.
		controller.Input(
			new Vector2(vitezaX, 0f),
			device.Action1.IsPressed, device.Action1.WasPressed,
			device.Action3.WasPressed, device.RightTrigger.WasPressed);
	}

	/// <summary>
	/// Runs again after a tutorial panel or cinematic has stopped the player.
	/// </summary>
	public void IncepeAlergarea () {
		vitezaX = 1f;
	}
}
