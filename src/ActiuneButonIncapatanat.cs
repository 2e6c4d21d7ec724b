/*
 * Lets two shop buttons, told apart only by their object names, open the turist or explorator
 * package on the MagazinInteractiune found at a fixed scene path.
 */
using UnityEngine;

public class ActiuneButonIncapatanat : MonoBehaviour 
{	
	private MagazinInteractiune baba;
	
	void OnEnable()
	{
		if(gameObject.name == "btn_PACK_INFO5" || gameObject.name == "btn_PACK_INFO6")
		{
			baba = GameObject.Find("_SHOP/panou_MAGAZIN/_DECOR/VANZATOARE").GetComponent<MagazinInteractiune>();
		}
	}
	
	public void AFISEAZA_PACHET_MAGAZIN()
	{
		if(gameObject.name == "btn_PACK_INFO5")
		{
			baba.AfiseazaPachet("turist");
		}else if(gameObject.name == "btn_PACK_INFO6")
		{
			baba.AfiseazaPachet("explorator");
		}	
	}
}
