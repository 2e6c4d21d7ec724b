/*
 * Each frame, eases the orthographic camera size toward 5 plus the player's height, clamped to
 * MinSize..MaxSize; a player at y 1.5 targets 6.5, and one at y 4 is clamped to 7.5.
 */
using UnityEngine;

public class Camera_Zoom : MonoBehaviour 
{
	public Camera _camera;
	public float speed; 
	public float MaxSize = 7.5f;
	public float MinSize = 5.5f;
	float CameraSize = 6f;
	public GameObject _player;

	void Update () 
	{
		if (_player != null) {
			CameraSize = 5f + _player.transform.position.y;
		}

		if (CameraSize >= MaxSize) {
			CameraSize = MaxSize;
		}
		if (CameraSize <= MinSize) {
			CameraSize = MinSize;
		}

		_camera.orthographicSize = Mathf.Lerp (_camera.orthographicSize, CameraSize, (Time.deltaTime / speed));
	}
}
