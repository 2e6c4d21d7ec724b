/*
 * Feeds the sibling GunmanController a constant rightward direction plus the jump key's held and
 * just-pressed states each time it asks for input.
 */
using UnityEngine;

public class HitmanRunnerInput : MonoBehaviour {
	public KeyCode jumpKey = KeyCode.Space;

	void Start () {
		// Subscribed in Start, so input is supplied only from then on.
		GetComponent<GunmanController>().HandleInput += HandleInput;
	}

	void HandleInput(GunmanController controller) {
		controller.Input(
			Vector2.right, 
			Input.GetKey(jumpKey), Input.GetKeyDown(jumpKey),
			false, false);
	}
}
