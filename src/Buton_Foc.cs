/*
 * Fires the selected weapon's projectile prefab from punctProiectil and keeps each weapon's
 * ammunition count in the DBManager player store. SchimbaArma picks the weapon: it sets the
 * prefab, sound and fire rate, marks the icon, saves the choice and loads the stored count into
 * the energy bar. A trigger press or Tragere sets trage. Update then spawns a shot once the
 * cooldown in urmFoc has passed, decrements the weapon's store key and refreshes the bar and
 * inventory. An empty usturoi store is refilled, while any other weapon falls back to usturoi.
 */
using InControl;
using SimpleJSON;
using SIS;
using UnityEngine;
using UnityEngine.UI;

public class Buton_Foc : MonoBehaviour {
	public Arme[] arme;
	string tipArma;
	public EnergyBar baraVal;
	int numarProiectile;
	public Transform punctProiectil;
	public AudioClip efectSonorEroare;
	[HideInInspector]
	public GameObject proiectil;
	[HideInInspector]
	public AudioClip efectSonor;
	[HideInInspector]
	public float rataFoc = 0.4f;
	[HideInInspector]
	public float urmFoc = 2f;
	bool trage = false;

	float ves;

	void Start () {
		// The starting weapon key is fixed here, so only the usturoi branch below matches.
		string armaInceput = "a_usturoi";
		Debug.Log ("Arma de inceput a jucatorului este: " + armaInceput);

		if (armaInceput == "a_usturoi") {
			tipArma = "usturoi";
			SchimbaArma (tipArma);
		}
		if (armaInceput == "a_topor") {
			tipArma = "topor";
			SchimbaArma (tipArma);
		}
		if (armaInceput == "a_sageti") {
			tipArma = "sageti";
			SchimbaArma (tipArma);
		}
		if (armaInceput == "a_argint") {
			tipArma = "argint";
			SchimbaArma (tipArma);
		}
		if (armaInceput == "a_foc") {
			tipArma = "foc";
			SchimbaArma (tipArma);
		}
		if (armaInceput == "a_apa") {
			tipArma = "apa";
			SchimbaArma (tipArma);
		}

		// Volume for every shot sound; full volume until one is saved.
		ves = PlayerPrefs.GetFloat ("ves", 1);
	}

	public void Tragere()
	{
		trage = true;
	}

	/// <summary>
	/// Each case copies the prefab and sound from one arme slot, tints that icon white and the
	/// other five black, and saves the choice under armaAleasa. It then loads the stored count into
	/// the bar as both current and maximum value, so the bar shows full after every switch.
	/// Indexing arme up to 5 needs at least six entries.
	/// </summary>
	public void SchimbaArma(string tipArma) {
		switch (tipArma) {
		case "usturoi":
                proiectil = arme[0].arma; //Player_Proiectile este atasat de componenta arma
			efectSonor = arme[0].efectSonorArma;
			arme [0].icoArma.GetComponent<Image> ().color = Color.white;
			arme [1].icoArma.GetComponent<Image>().color = Color.black;
			arme [2].icoArma.GetComponent<Image>().color = Color.black;
			arme [3].icoArma.GetComponent<Image>().color = Color.black;
			arme [4].icoArma.GetComponent<Image>().color = Color.black;
			arme [5].icoArma.GetComponent<Image>().color = Color.black;
			PlayerPrefs.SetString ("armaAleasa", "a_usturoi");
			// rataFoc is the minimum gap in seconds between shots. urmFoc is the earliest
			// Time.time at which the next shot may fire, so keeping it at 2 or later blocks shooting
			// during the first two seconds of play, and a shot's wait is not cut short by a switch.
			rataFoc = 0.5f;
			urmFoc = Mathf.Max(urmFoc, 2f);
				numarProiectile = DBManager.GetPlayerData("np_usturoi").AsInt;
				baraVal.GetComponent<EnergyBar>().valueCurrent = numarProiectile;
				baraVal.GetComponent<EnergyBar>().valueMax = numarProiectile;
				// Only usturoi and topor set a bar colour. Switching to any other weapon keeps the
				// colour that was set last.
				baraVal.GetComponent<EnergyBarToolkit.FilledRendererUGUI>().spriteBarColor = new Color(0F, 1F, 0F, 0.4F);
            Debug.Log ("Jucatorul si-a schimbat tipul armei in: USTUROI !");
                break;

        case "topor":
            proiectil = arme[1].arma;
			efectSonor = arme[1].efectSonorArma;
			arme [0].icoArma.GetComponent<Image>().color = Color.black;
			arme [1].icoArma.GetComponent<Image> ().color = Color.white;
			arme [2].icoArma.GetComponent<Image>().color = Color.black;
			arme [3].icoArma.GetComponent<Image>().color = Color.black;
			arme [4].icoArma.GetComponent<Image>().color = Color.black;
			arme [5].icoArma.GetComponent<Image>().color = Color.black;
			PlayerPrefs.SetString ("armaAleasa", "a_topor");
			rataFoc = 0.3f;
			urmFoc = Mathf.Max(urmFoc, 1f);
				// Topor and sageti read the store keys np_esenta and np_taruse. Each case must use
				// the same key that its shot block in Update decrements.
				numarProiectile = DBManager.GetPlayerData("np_esenta").AsInt;
				baraVal.GetComponent<EnergyBar>().valueCurrent = numarProiectile;
				baraVal.GetComponent<EnergyBar>().valueMax = numarProiectile;
				baraVal.GetComponent<EnergyBarToolkit.FilledRendererUGUI>().spriteBarColor = new Color(0.5F, 0.2F, 0.1F, 0.4F);
            Debug.Log ("Jucatorul si-a schimbat tipul armei in: TOPOR !");
                break;

        case "sageti":
                proiectil = arme[2].arma;
			efectSonor = arme[2].efectSonorArma;
			arme [0].icoArma.GetComponent<Image>().color = Color.black;
			arme [1].icoArma.GetComponent<Image>().color = Color.black;
			arme [2].icoArma.GetComponent<Image> ().color = Color.white;
			arme [3].icoArma.GetComponent<Image>().color = Color.black;
			arme [4].icoArma.GetComponent<Image>().color = Color.black;
			arme [5].icoArma.GetComponent<Image>().color = Color.black;
			PlayerPrefs.SetString ("armaAleasa", "a_sageti");
			rataFoc = 0.1f;
			urmFoc = Mathf.Max(urmFoc, 1f);
				numarProiectile = DBManager.GetPlayerData("np_taruse").AsInt;
				baraVal.GetComponent<EnergyBar>().valueCurrent = numarProiectile;
				baraVal.GetComponent<EnergyBar>().valueMax = numarProiectile;
            Debug.Log ("Jucatorul si-a schimbat tipul armei in: SAGETI !");
                break;

        case "argint":
                proiectil = arme[3].arma;
			efectSonor = arme[3].efectSonorArma;
			arme [0].icoArma.GetComponent<Image>().color = Color.black;
			arme [1].icoArma.GetComponent<Image>().color = Color.black;
			arme [2].icoArma.GetComponent<Image>().color = Color.black;
			arme [3].icoArma.GetComponent<Image> ().color = Color.white;
			arme [4].icoArma.GetComponent<Image>().color = Color.black;
			arme [5].icoArma.GetComponent<Image>().color = Color.black;
			PlayerPrefs.SetString ("armaAleasa", "a_argint");
			rataFoc = 0.1f;
			urmFoc = Mathf.Max(urmFoc, 1f);
				numarProiectile = DBManager.GetPlayerData("np_argint").AsInt;
				baraVal.GetComponent<EnergyBar>().valueCurrent = numarProiectile;
				baraVal.GetComponent<EnergyBar>().valueMax = numarProiectile;
            Debug.Log ("Jucatorul si-a schimbat tipul armei in: GLOANTE ARGINT !");
                break;

        case "foc":
            proiectil = arme[4].arma;
			efectSonor = arme[4].efectSonorArma;
			arme [0].icoArma.GetComponent<Image>().color = Color.black;
			arme [1].icoArma.GetComponent<Image>().color = Color.black;
			arme [2].icoArma.GetComponent<Image>().color = Color.black;
			arme [3].icoArma.GetComponent<Image>().color = Color.black;
			arme [4].icoArma.GetComponent<Image> ().color = Color.white;
			arme [5].icoArma.GetComponent<Image>().color = Color.black;
			PlayerPrefs.SetString ("armaAleasa", "a_foc");
			rataFoc = 0.3f;
			urmFoc = Mathf.Max(urmFoc, 1f);
				numarProiectile = DBManager.GetPlayerData("np_foc").AsInt;
				baraVal.GetComponent<EnergyBar>().valueCurrent = numarProiectile;
				baraVal.GetComponent<EnergyBar>().valueMax = numarProiectile;
            Debug.Log ("Jucatorul si-a schimbat tipul armei in: FOC !");
            break;

            case "apa":
                proiectil = arme[5].arma;
                efectSonor = arme[5].efectSonorArma;
                arme[0].icoArma.GetComponent<Image>().color = Color.black;
                arme[1].icoArma.GetComponent<Image>().color = Color.black;
                arme[2].icoArma.GetComponent<Image>().color = Color.black;
                arme[3].icoArma.GetComponent<Image>().color = Color.black;
                arme[4].icoArma.GetComponent<Image>().color = Color.black;
                arme[5].icoArma.GetComponent<Image>().color = Color.white;
                PlayerPrefs.SetString("armaAleasa", "a_apa");
                rataFoc = 0.3f;
                urmFoc = Mathf.Max(urmFoc, 1f);
				numarProiectile = DBManager.GetPlayerData("np_apa").AsInt;
				baraVal.GetComponent<EnergyBar>().valueCurrent = numarProiectile;
				baraVal.GetComponent<EnergyBar>().valueMax = numarProiectile;
                Debug.Log("Jucatorul si-a schimbat tipul armei in: APA !");
                break;
			
		// An unrecognised name changes only the prefab. Sound, icons, fire rate and bar keep their
		// earlier values.
		default:
			proiectil = arme [0].arma;
			break;
		}
	}

	/// <summary>
	/// Each frame, at most one of the six blocks below fires, picked by comparing proiectil with
	/// the prefab in arme. A shot needs trage (a trigger press or Tragere) and Time.time past urmFoc.
	/// </summary>
	void Update () {
		//Aici se integreaza tasta de fire cu sistemul Axe joystick
		var device = InputManager.ActiveDevice;

		// A right-trigger press on the active InControl device does the same as calling Tragere.
		if (device.RightTrigger.WasPressed) {
			trage = true;
		}

		if (trage &&
		    Time.time > urmFoc && proiectil == arme [0].arma) {
			// For example, with rataFoc 0.1 and a shot at Time.time 5.0, urmFoc becomes 5.1, and
			// the next shot needs Time.time above 5.1.
			urmFoc = Time.time + rataFoc; //Timp cat dureaza cadenta de foc a armei
			Instantiate (proiectil, punctProiectil.position, punctProiectil.rotation);
			// ves is read only in Start, so a volume saved later is used only after the component
			// starts again.
			GetComponent<AudioSource> ().PlayOneShot (efectSonor, ves);

				// The count is read after it is decremented, so the bar shows what is left in the store.
				DBManager.IncrementPlayerData("np_usturoi", -1);

				numarProiectile = DBManager.GetPlayerData("np_usturoi").AsInt;

				baraVal.GetComponent<EnergyBar> ().valueCurrent = numarProiectile;

				SufletJoc.copie.ActualizareInventar ();

				// The usturoi weapon never runs out. When the count left is 0 or less, 10 is
				// added back to the store.
				if (numarProiectile <= 0) {
					// For example, the last shot leaves 0, the store becomes 10 and the bar still
					// shows 0. The next shot then decrements to 9 and shows 9.
					int cantitatee = DBManager.GetPlayerData ("np_usturoi").AsInt;
					DBManager.SetPlayerData ("np_usturoi", new JSONData (cantitatee + 10));
				}
        }

        if (trage &&
        Time.time > urmFoc && proiectil == arme[1].arma)
        {
            urmFoc = Time.time + rataFoc; //Timp cat dureaza cadenta de foc a armei
            Instantiate(proiectil, punctProiectil.position, punctProiectil.rotation);
			GetComponent<AudioSource> ().PlayOneShot (efectSonor, ves);
			DBManager.IncrementPlayerData("np_esenta", -1);
				numarProiectile = DBManager.GetPlayerData("np_esenta").AsInt;
				baraVal.GetComponent<EnergyBar>().valueCurrent = numarProiectile;
				SufletJoc.copie.ActualizareInventar();
				// Other weapons fall back to usturoi once the count left is 0 or less, and
				// their stored count is then forced to 0 by multiplying by zero.
				if (numarProiectile <= 0)
				{
					// The switch to usturoi runs first and reloads numarProiectile and the bar
					// from np_usturoi. Only after that is this weapon's store zeroed, so a count
					// of -1 becomes 0.
					JucatorulEsteFaraArma();
					int cantitatee = DBManager.GetPlayerData("np_esenta").AsInt;
					DBManager.SetPlayerData("np_esenta", new JSONData(cantitatee * 0));
				}
        }

        if (trage &&
        Time.time > urmFoc && proiectil == arme[2].arma)
        {
            urmFoc = Time.time + rataFoc; //Timp cat dureaza cadenta de foc a armei
            Instantiate(proiectil, punctProiectil.position, punctProiectil.rotation);
			GetComponent<AudioSource> ().PlayOneShot (efectSonor, ves);
			DBManager.IncrementPlayerData("np_taruse", -1);
				numarProiectile = DBManager.GetPlayerData("np_taruse").AsInt;
				baraVal.GetComponent<EnergyBar>().valueCurrent = numarProiectile;
				SufletJoc.copie.ActualizareInventar();
				if (numarProiectile <= 0)
				{
					JucatorulEsteFaraArma();
					int cantitatee = DBManager.GetPlayerData("np_taruse").AsInt;
					DBManager.SetPlayerData("np_taruse", new JSONData(cantitatee * 0));
				}
        }

        if (trage &&
        Time.time > urmFoc && proiectil == arme[3].arma)
        {
            urmFoc = Time.time + rataFoc; //Timp cat dureaza cadenta de foc a armei
            Instantiate(proiectil, punctProiectil.position, punctProiectil.rotation);
			GetComponent<AudioSource> ().PlayOneShot (efectSonor, ves);
			DBManager.IncrementPlayerData("np_argint", -1);
				numarProiectile = DBManager.GetPlayerData("np_argint").AsInt;
				baraVal.GetComponent<EnergyBar>().valueCurrent = numarProiectile;
				SufletJoc.copie.ActualizareInventar();

				if (numarProiectile <= 0)
				{
					JucatorulEsteFaraArma();
					int cantitatee = DBManager.GetPlayerData("np_argint").AsInt;
					DBManager.SetPlayerData("np_argint", new JSONData(cantitatee * 0));
				}
        }

        if (trage &&
        Time.time > urmFoc && proiectil == arme[4].arma)
        {
            urmFoc = Time.time + rataFoc; //Timp cat dureaza cadenta de foc a armei
            Instantiate(proiectil, punctProiectil.position, punctProiectil.rotation);
			GetComponent<AudioSource>().PlayOneShot(efectSonor, ves);
			DBManager.IncrementPlayerData("np_foc", -1);
				numarProiectile = DBManager.GetPlayerData("np_foc").AsInt;
				baraVal.GetComponent<EnergyBar>().valueCurrent = numarProiectile;
				SufletJoc.copie.ActualizareInventar();
				if (numarProiectile <= 0)
				{
					JucatorulEsteFaraArma();
					int cantitatee = DBManager.GetPlayerData("np_foc").AsInt;
					DBManager.SetPlayerData("np_foc", new JSONData(cantitatee * 0));
				}
        }

        if (trage &&
        Time.time > urmFoc && proiectil == arme[5].arma)
        {
            urmFoc = Time.time + rataFoc; //Timp cat dureaza cadenta de foc a armei
            Instantiate(proiectil, punctProiectil.position, punctProiectil.rotation);
			GetComponent<AudioSource>().PlayOneShot(efectSonor, ves);
			DBManager.IncrementPlayerData("np_apa", -1);
				numarProiectile = DBManager.GetPlayerData("np_apa").AsInt;
				baraVal.GetComponent<EnergyBar>().valueCurrent = numarProiectile;
				SufletJoc.copie.ActualizareInventar();
				if (numarProiectile <= 0)
				{
					JucatorulEsteFaraArma();
					int cantitatee = DBManager.GetPlayerData("np_apa").AsInt;
					DBManager.SetPlayerData("np_apa", new JSONData(cantitatee * 0));
				}
			}

			else {
			trage = false;
		}
	}

    //Daca jucatorul ramane fara arma / proiectile, armament, va fi setat usturoiul automat
    public void JucatorulEsteFaraArma()
	{
		// Going through SchimbaArma also sets rataFoc to 0.5 and loads the usturoi count into the
		// bar.
		SchimbaArma ("usturoi");
		Debug.Log ("IMPORTANT: jucatorul a ramas fara proiectile !");
	}
}
