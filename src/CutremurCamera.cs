/*
 * Shakes a camera when Q or the active InControl device's Action2 is pressed. Zguduie starts a
 * jitter that repeats every 0.01 s and schedules its stop after durata seconds; the stop puts the
 * camera's local position back at zero.
 */
using UnityEngine;


public class CutremurCamera : MonoBehaviour 
{
	public Camera cameraPrincipala;

	[Header("Parametri cutremur")]
	public float intensitate = 0.1f;
	public float durata = 0.2f;
	//-------------------------------------------
	void Awake()
	{
		if (cameraPrincipala == null) {
			cameraPrincipala = Camera.main;
		}
	}
	void Update()
	{
		InControl.InputDevice dispozitiv = InControl.InputManager.ActiveDevice;
		if(Input.GetKeyDown(KeyCode.Q) == true || dispozitiv.Action2.WasPressed)
		{
			Zguduie ();
		}
	}

	public void Zguduie()
	{
		InvokeRepeating("PornesteCutremur",0f, 0.01f);
		Invoke("OpresteCutremur", durata);
	}

	void PornesteCutremur()
	{
		if(intensitate > 0)
		{
			Vector3 pozitieCamera = cameraPrincipala.transform.localPosition;

			// Each offset falls in [-intensity, +intensity), e.g. 0.1 gives -0.1 to 0.1.
			float x = Random.value * intensitate * 2f - intensitate;
			float y = Random.value * intensitate * 2f - intensitate;
			float z = Random.value * intensitate * 2f - intensitate;

			// Offsets add to the current position, so the camera wanders from frame to frame
			// rather than jittering around a fixed point, until the reset.
			pozitieCamera.x += x;
			pozitieCamera.y += y;
			pozitieCamera.z += z;

			cameraPrincipala.transform.localPosition = pozitieCamera;
		}
	}

	void OpresteCutremur()
	{
		CancelInvoke("PornesteCutremur");
		cameraPrincipala.transform.localPosition = Vector3.zero;
	}
}
