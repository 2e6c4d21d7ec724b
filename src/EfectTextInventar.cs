/*
 * Briefly highlights the currency counter, turning it white, or red when it reads "0", and growing
 * the icon to 110%. One second later it restores the color saved in Start and the icon's normal
 * scale.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class EfectTextInventar: MonoBehaviour 
{
	[Header("OBIECTE MAGAZIN")]
	public Text textInventar;

	private Color _culoarePrestabilita;

	public GameObject icoValuta;

	void Start()
	{
		// If either reference is unset, both are looked up again by name.
		if (textInventar == null || icoValuta == null) 
		{
			textInventar = GameObject.Find ("txt_USTUROI").GetComponent<Text> ();
			icoValuta = GameObject.Find ("ico_USTUROI");
		}

		_culoarePrestabilita = textInventar.color;
		
	}

	public void EfectInventar()
	{
		textInventar.color = Color.white;
		
		if (textInventar.text == "0") 
		{
			textInventar.color = Color.red;
		}

		icoValuta.transform.localScale = new Vector2 (1.1f, 1.1f);

        
        Invoke("EfectInventarRevenire", 1f);
    }

    private void EfectInventarRevenire()
    {
        textInventar.color = _culoarePrestabilita;
        icoValuta.transform.localScale = Vector2.one;
    }

}//final script
