/*
 * Backs the settings panel: volume sliders and mute toggles for music and sounds, toggles for
 * notifications and replays, the language prompt and social-network icons. Awake loads the saved
 * volumes from the vm and ves keys and shows each network icon according to SufletJoc's connection
 * flags. OnEnable copies the saved preferences into the UI. The slider handlers cache each volume,
 * and Update keeps each mute toggle in step with it. OnDisable writes everything back to
 * PlayerPrefs and then asks SufletJoc to apply the new volumes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MP_Setari : MonoBehaviour
{
	[Header ("LIMBA JOC")]
	public GameObject mesajLimbi;

	[Header ("SUNETE & MUZICA")]
	public Toggle toggleMuzica;
	public Slider sliderMuzica;
	private float volmuzica;
	public Toggle toggleSunete;
	public Slider sliderSunete;
	private float volsunete;
	string _PrefMuzica;

	[Header ("NOTIFICARI & RELUARI")]
	public Toggle toggleNotificari;
	string _PrefNotificari;
	public Toggle toggleReluari;
	string _PrefReluari;

	[Header ("RETELE DE SOCIALIZARE")]
	public bool jucatorulEsteInSetari;
	public Button butonFacebook;
	public Button butonGoogle;
	public Button butonTwitter;
	public GameObject icoFB;
	public GameObject icoGP;
	public GameObject icoTW;
	string _conectatLaFB;

	void Awake ()
	{
		// obtinem valorile sunetelor si muzicii
		volmuzica = PlayerPrefs.GetFloat ("vm");
		volsunete = PlayerPrefs.GetFloat ("ves");
		VerificaReteleDeSocializareFBsiTW ();
		VerificaConexiuneGP ();


		// Update syncs the mute toggles only while this flag is true.
		if (gameObject.activeInHierarchy) {
			jucatorulEsteInSetari = true;
		} else {
			jucatorulEsteInSetari = false;
		}
	}

	void OnEnable ()
	{
		// A value of notOP turns the toggle on and notPOR turns it off; a missing key also leaves
		// it off.
		_PrefNotificari = PlayerPrefs.GetString ("Prefnotificari");
		if (string.IsNullOrEmpty (_PrefNotificari)) {
			toggleNotificari.isOn = false;
		}
		if (_PrefNotificari == "notOP") {
			toggleNotificari.isOn = true;
		} else if (_PrefNotificari == "notPOR") {
			toggleNotificari.isOn = false;
		}
		
		_PrefReluari = PlayerPrefs.GetString ("Reluare");
		// With no saved value the toggle is on ("videoOprit").
		if (string.IsNullOrEmpty (_PrefReluari)) {
			toggleReluari.isOn = true;
		}
		if (_PrefReluari == "videoOprit") {
			toggleReluari.isOn = true;
		} else if (_PrefReluari == "videoActiv") {
			toggleReluari.isOn = false;
		}
		
		_PrefMuzica = PlayerPrefs.GetString ("PrefMuzica");
		// When the Reluare key is empty, the sliders start at half volume and both toggles are on;
		// otherwise the sliders take the volumes read in Awake.
		if (string.IsNullOrEmpty (_PrefReluari)) {
			sliderMuzica.value = 0.5f;
			sliderSunete.value = 0.5f;
			toggleMuzica.isOn = true;
			toggleSunete.isOn = true;
		} else {
			sliderMuzica.value = volmuzica;
			sliderSunete.value = volsunete;
		}


	}

	void Update ()
	{
		/// actualizam slidere si button in functie de progresul activitatii
		if (jucatorulEsteInSetari) {
			// A volume below 0.02 counts as muted, so the toggle is on only then; e.g. 0.01 turns
			// it on, 0.5 turns it off.
			if (volmuzica >= 0.02) {
				toggleMuzica.isOn = false;
			} else {
				toggleMuzica.isOn = true;
			}
			if (volsunete >= 0.02) {
				toggleSunete.isOn = false;
			} else {
				toggleSunete.isOn = true;
			}
		}
	}

	public void VolumMuzica ()
	{
		volmuzica = sliderMuzica.value;
	}

	public void OpresteMuzica ()
	{
		sliderMuzica.value = 0;
	}

	public void VolumSunete ()
	{
		volsunete = sliderSunete.value;
	}

	public void OpresteSunete ()
	{
		sliderSunete.value = 0;
	}

	public void ActulizeazaVolumMuzica ()
	{
		// A toggle that is on means muted: switching it off sets the slider to full volume 1, and
		// switching it on drops the slider to 0.
		if (!toggleMuzica.isOn) {
			sliderMuzica.value = 1;
		}
		if (toggleMuzica.isOn) {
			sliderMuzica.value = 0;
		}
	}

	public void ActulizeazaVolumSunete ()
	{
		if (!toggleSunete.isOn) {
			sliderSunete.value = 1;
		}
		if (toggleSunete.isOn) {
			sliderSunete.value = 0;
		}
	}

	public void SalveazaVolumMuzicaSunete ()
	{
		// The cached fields are saved, not the sliders, so only values that went through
		// VolumMuzica or VolumSunete are written.
		PlayerPrefs.SetFloat ("vm", volmuzica);
		PlayerPrefs.SetFloat ("ves", volsunete);
	}

	public void SalveazaPreferintaNotificari ()
	{
		if (toggleNotificari.isOn) {
			PlayerPrefs.SetString ("Prefnotificari", "notOP");
			Debug.Log ("NOTIFICARI OPRITE!");
		} else {
			PlayerPrefs.SetString ("Prefnotificari", "notPOR");
			Debug.Log ("NOTIFICARI PORNITE!");
		}
	}

	public void SalveazaPreferintaReluari ()
	{
		if (toggleReluari.isOn) {
			PlayerPrefs.SetString ("Reluare", "videoOprit");
		} else {
			PlayerPrefs.SetString ("Reluare", "videoActiv");
		}
	}

	public void AfiseazaMesajLimba ()
	{
		mesajLimbi.SetActive (true);
	}

	void OnDisable ()
	{
		// All three saves run first, so the stored prefs already hold the new values when
		// SufletJoc is asked to update the volumes.
		SalveazaVolumMuzicaSunete ();
		SalveazaPreferintaNotificari ();
		SalveazaPreferintaReluari ();
		SufletJoc.copie.ActualizeazaVolumSuneteSiMuzica ();
	}

	void VerificaReteleDeSocializareFBsiTW ()
	{
		if (SufletJoc.copie.ConectatLaFB) {
			icoFB.gameObject.SetActive (true);
		} else {
			icoFB.gameObject.SetActive (false);
		}
		if (SufletJoc.copie.ConectatLaTW) {
			icoTW.gameObject.SetActive (true);
		} else {
			icoTW.gameObject.SetActive (false);
		}
	}

	void VerificaConexiuneGP ()
	{
		if (SufletJoc.copie.ConectatLaGP) {
			icoGP.gameObject.SetActive (true);
		} else {
			icoGP.gameObject.SetActive (false);
		}
	}

	public void SITE_VALTETO ()
	{
		Application.OpenURL ("http://valteto-solutions.com");
	}
}
