/*
 * Lets the player pick the game language from a row of flag buttons and remembers the choice.
 * Awake reads the saved code from the limbaJoc PlayerPrefs key and shows the matching flag. Each
 * In* handler passes a fixed code to SeteazaLimba, swaps the shown flag and hides the language
 * message held by the MP_Setari component on the same GameObject. SeteazaLimba stores the code,
 * switches SmartLocalization's LanguageManager and asks SufletJoc to refresh its
 * language-dependent messages. The steaguri array must follow the same order as the codes: index 0
 * is en-US and index 11 is ko.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class LimbaJoc : MonoBehaviour
{
	public RawImage[] steaguri;
	public RawImage icoSteag;
	string _limbaPrestabilita = "en-US";
	LanguageManager ml;
	MP_Setari setari;

	void Awake ()
	{	
		// MP_Setari has to sit on this same GameObject, because every In* handler reads
		// setari.mesajLimbi.
		ml = LanguageManager.Instance;
		setari = GetComponent <MP_Setari> ();
		
		// An empty or unrecognised saved code matches no branch, so icoSteag keeps the texture it
		// has in the scene; for example, a first launch with no key leaves the default flag.
		string limbaJocPrefs = PlayerPrefs.GetString ("limbaJoc");
		if (limbaJocPrefs == "en-US") {
			icoSteag.texture = steaguri [0].texture;
		} else if (limbaJocPrefs == "ro-RO") {
			icoSteag.texture = steaguri [1].texture;
		} else if (limbaJocPrefs == "fr") {
			icoSteag.texture = steaguri [2].texture;
		} else if (limbaJocPrefs == "de") {
			icoSteag.texture = steaguri [3].texture;
		} else if (limbaJocPrefs == "ru") {
			icoSteag.texture = steaguri [4].texture;
		} else if (limbaJocPrefs == "es") {
			icoSteag.texture = steaguri [5].texture;
		} else if (limbaJocPrefs == "pt") {
			icoSteag.texture = steaguri [6].texture;
		} else if (limbaJocPrefs == "nl") {
			icoSteag.texture = steaguri [7].texture;
		} else if (limbaJocPrefs == "it") {
			icoSteag.texture = steaguri [8].texture;
		} else if (limbaJocPrefs == "zh-CHS") {
			icoSteag.texture = steaguri [9].texture;
		} else if (limbaJocPrefs == "ja") {
			icoSteag.texture = steaguri [10].texture;
		} else if (limbaJocPrefs == "ko") {
			icoSteag.texture = steaguri [11].texture;
		}
	}

	/// <summary>
	/// The button handlers differ only in code and flag index, e.g. InRomana uses ro-RO with
	/// steaguri[1].
	/// </summary>
	public void InEngleza () {
		SeteazaLimba ("en-US");
		icoSteag.texture = steaguri [0].texture;
		setari.mesajLimbi.SetActive (false);
	}

	public void InRomana () {
		SeteazaLimba ("ro-RO");
		icoSteag.texture = steaguri [1].texture;
		setari.mesajLimbi.SetActive (false);
	}

	public void InFranceza () {
		SeteazaLimba ("fr");
		icoSteag.texture = steaguri [2].texture;
		setari.mesajLimbi.SetActive (false);
	}
	
	public void InGermana () {
		SeteazaLimba ("de");
		icoSteag.texture = steaguri [3].texture;
		setari.mesajLimbi.SetActive (false);
	}

	public void InRusa () {
		SeteazaLimba ("ru");
		icoSteag.texture = steaguri [4].texture;
		setari.mesajLimbi.SetActive (false);
	}

	public void InSpaniola () {
		SeteazaLimba ("es");
		icoSteag.texture = steaguri [5].texture;
		setari.mesajLimbi.SetActive (false);
	}

	public void InPortugheza () {
		SeteazaLimba ("pt");
		icoSteag.texture = steaguri [6].texture;
		setari.mesajLimbi.SetActive (false);
	}

	public void InOlandeza () {
		SeteazaLimba ("nl");
		icoSteag.texture = steaguri [7].texture;
		setari.mesajLimbi.SetActive (false);
	}

	public void InItaliana () {
		SeteazaLimba ("it");
		icoSteag.texture = steaguri [8].texture;
		setari.mesajLimbi.SetActive (false);
	}

	public void InChineza () {
		SeteazaLimba ("zh-CHS");
		icoSteag.texture = steaguri [9].texture;
		setari.mesajLimbi.SetActive (false);
	}

	public void InJaponeza () {
		SeteazaLimba ("ja");
		icoSteag.texture = steaguri [10].texture;
		setari.mesajLimbi.SetActive (false);
	}

	public void InKoreana () {
		SeteazaLimba ("ko");
		icoSteag.texture = steaguri [11].texture;
		setari.mesajLimbi.SetActive (false);
	}

	// +++ Modifica limba curenta din Smart Localization si declanseaza evenimentul corespunzator
	public void SeteazaLimba (string limba) {
		// +++ retinem in prefs preferinta
		PlayerPrefs.SetString ("limbaJoc", limba);
		ml.ChangeLanguage (limba);
		SufletJoc.copie.MesajeInFunctieDeLimba ();
	}
}
