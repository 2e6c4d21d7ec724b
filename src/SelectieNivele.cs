/*
 * Shows the chapter title for the page currently visible in the level-select grid, in Romanian
 * when the stored language is ro-RO and in English otherwise, and returns to the main menu on the
 * escape key. Start and Update both read the page number and set the title, so the text follows
 * page changes frame by frame.
 */
using UnityEngine;
using UnityEngine.UI;
using MadLevelManager;

public class SelectieNivele : MonoBehaviour {
	
	public Text textNumeCapitol;
	public MadLevelGridLayout gridLayout;
	private int numarPagina;

	public GameObject indicatorIncarcare;

	private string limba;

	void Start () {
		// Cleared first, so a page number with no matching case leaves the title empty.
		textNumeCapitol.text = string.Empty;

		gridLayout = GetComponent<MadLevelGridLayout>();
		numarPagina = gridLayout.GetCurrentPageNumber();

		// Read once here, so a language change made while this screen is open is not picked up.
		limba = SufletJoc.copie.limbaSetata;

		SchimbaNumeCapitol(numarPagina);
	}
	
	// Update is called once per frame
	void Update () {

		numarPagina = gridLayout.GetCurrentPageNumber();
		SchimbaNumeCapitol(numarPagina);

		// revenim inapoi
		if(Input.GetKeyDown("escape")){
			MadLevel.LoadLevelByName("MENIUPRINCIPAL");
		}
	}
	
	// schimbam numele capitolului functie de pagina nivelului
	private void SchimbaNumeCapitol(int _numarPagina){
		// Pages count from 1; any number outside 1 to 9 leaves the text unchanged.
		switch(_numarPagina){
			case 1:
				if(limba == "ro-RO")
					textNumeCapitol.text = "Castel";
				else
					textNumeCapitol.text = "The Castle";
			break;
		
			case 2:
				if(limba == "ro-RO")
					textNumeCapitol.text = "Temnita";
				else
					textNumeCapitol.text = "The Dungeon";
			break;
		
			case 3:
				if(limba == "ro-RO")
					textNumeCapitol.text = "Pestera";
				else
					textNumeCapitol.text = "The Cave";
			break;
		
			case 4:
				if(limba == "ro-RO")
					textNumeCapitol.text = "Padurea Intunecata";
				else
					textNumeCapitol.text = "The Dark Forest";
				break;
				
			case 5:
				if(limba == "ro-RO")
					textNumeCapitol.text = "Lacul Rosu";
				else
					textNumeCapitol.text = "The Red Lake";
			break;

			case 6:
				if(limba == "ro-RO")
					textNumeCapitol.text = "Lan Porumb";
				else
					textNumeCapitol.text = "The Cornfield";
			break;

			case 7:
				if(limba == "ro-RO")
					textNumeCapitol.text = "Sat";		
				else
					textNumeCapitol.text = "The Village";	
			break;

			case 8:
			if(limba == "ro-RO")
					textNumeCapitol.text = "Cimitir";
				else
					textNumeCapitol.text = "The Graveyard";
			break;

			case 9:
				if(limba == "ro-RO")
					textNumeCapitol.text = "In mintea lui Dracula";
				else
					textNumeCapitol.text = "Inside Dracula's mind";
			break;
		}
	}
	
	public void MergiLaMeniu(string numeNivel){

		// A null or empty name falls back to the main menu scene.
		if(string.IsNullOrEmpty(numeNivel)){
			MadLevel.LoadLevelByName("MENIUPRINCIPAL");
		}
		else{
			MadLevel.LoadLevelByName(numeNivel); 
		}			
	}
}
