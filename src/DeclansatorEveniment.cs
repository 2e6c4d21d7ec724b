/*
 * Trigger that, on first Player contact, tells the linked enemy the player is in attack range,
 * optionally shows a one-time HUD warning, then disables its own BoxCollider2D so it fires once.
 * Missing links are looked up by name at Start.
 */
using UnityEngine;

public class DeclansatorEveniment : MonoBehaviour 
{
	public InamiciBipezi inaBipezi;
	public GUI_JUCATOR _guiJuc;
	public bool inamicCuAvertisment;

	void Start()
	{
		if (inaBipezi == null || _guiJuc == null) 
		{
			inaBipezi = transform.FindChild ("grafica_Inamic").GetComponent<InamiciBipezi> ();
			_guiJuc = GameObject.Find ("_GUI_JUCATOR").GetComponent<GUI_JUCATOR> ();
		} 
		else 
		{
			return;
		}
	}

	void OnTriggerEnter2D(Collider2D obiect)
	{
		if(obiect.gameObject.tag == "Player")
		{
			inaBipezi.SendMessage ("JucatorInRazaDeAtac" , SendMessageOptions.DontRequireReceiver);
			if (inamicCuAvertisment == true)
			{
				_guiJuc.AvertizeazaJucator ();
				inamicCuAvertisment = false;
			}
			GetComponent<BoxCollider2D> ().enabled = false;
		}
	}
}
