/*
 * Drives the start-up scene through HostLoop and checks what the player sees on a first launch and
 * on a later one. Scena registers and loads a "_StartUP" scene, keeping the StartUP_Joc and the
 * accept button in fields that the tests and MesajePanaLaMeniu read afterwards. MesajePanaLaMeniu
 * steps the loop and records each change of the log text with its elapsed time until "_MainMenu"
 * loads, so the expected lists work as a timeline. Tests seed PlayerPrefs before calling Scena,
 * and the TestJoc base constructor resets the host, so each test starts from empty settings.
 */
using System.Collections.Generic;
using SIS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PornireTests : TestJoc
{
	/// <summary>
	/// Assigned inside the scene builder, so it stays null until LoadLevelNow runs that builder.
	/// Unity's overloaded == makes it compare equal to null once its object is destroyed.
	/// </summary>
	StartUP_Joc start;
	Button butonAcord;

	/// <summary>
	/// Parents the new text under the given object, so texts placed under the inactive popUp are
	/// hidden with it.
	/// </summary>
	static Text Text(Transform parinte)
	{
		GameObject go = new GameObject("text");
		go.transform.SetParent(parinte);
		return go.AddComponent<Text>();
	}

	// The first scene as the example builds it: the game's soul, the store, the start-up screen and its pop-up.
	void Scena()
	{
		// The builder runs only when the level loads, which is why LoadLevelNow must follow the
		// registration.
		HostLoop.RegisterScene("_StartUP", () =>
		{
			GameObject suflet = new GameObject("SufletJoc");
			suflet.AddComponent<AudioSource>();
			suflet.AddComponent<SufletJoc>();
			suflet.AddComponent<RealizariJucator>();
			GameObject magazin = new GameObject("IAPManager");
			magazin.AddComponent<IAPManager>();
			magazin.AddComponent<DBManager>();
			magazin.AddComponent<IAPListener>();
			GameObject ecran = new GameObject("StartUP");
			start = ecran.AddComponent<StartUP_Joc>();
			// The suffix is appended to the version label: SufletJoc_LaStart expects "v.1.0 beta"
			// in textVersiuneJoc.
			start.textVersiune = " beta";
			start.textAfisareLog = Text(ecran.transform);
			start.textVersiuneJoc = Text(ecran.transform);
			GameObject popUp = new GameObject("popUp");
			// The pop-up starts hidden, and the tests use its activeSelf to tell when the terms
			// screen opens.
			popUp.SetActive(false);
			start.popUpTermeniConditii = popUp;
			start.textTitlu = Text(popUp.transform);
			start.textButon = Text(popUp.transform);
			start.textIntrebare = Text(popUp.transform);
			start.textButonAccept = Text(popUp.transform);
			butonAcord = start.textButonAccept.gameObject.AddComponent<Button>();
			// The accept text doubles as the button, so invoking onClick runs SUNT_DE_ACORD_TC the
			// way a player's click would.
			butonAcord.onClick.AddListener(start.SUNT_DE_ACORD_TC);
		});
		HostLoop.LoadLevelNow("_StartUP");
	}

	// Steps until the main menu loads and returns each loading message with the time it appeared (and "popUp" if the
	// terms pop-up showed).
	List<string> MesajePanaLaMeniu()
	{
		List<string> mesaje = new List<string>();
		// Times are measured from this call, not from the scene load.
		float inceput = Time.time;
		string ultimul = start.textAfisareLog.text;
		// The 10-second cap ends the loop if the menu never loads; the last entry then names
		// whichever level is loaded.
		while (Application.loadedLevelName != "_MainMenu" && Time.time - inceput < 10f)
		{
			HostLoop.Step();
			// Recorded only once, however many frames the pop-up stays open.
			if (start != null && start.popUpTermeniConditii.activeSelf && !mesaje.Contains("popUp"))
				mesaje.Add("popUp");
			if (start != null && start.textAfisareLog.text != ultimul)
			{
				ultimul = start.textAfisareLog.text;
				// Rounded to one decimal, so a change 1.27 s after the start is recorded as
				// "@1.3".
				mesaje.Add(ultimul + " @" + System.Math.Round(Time.time - inceput, 1));
			}
		}
		mesaje.Add(Application.loadedLevelName + " @" + System.Math.Round(Time.time - inceput, 1));
		return mesaje;
	}

	[Fact]
	public void PrimulJoc_TermeniApoiIncarcare()
	{
		Scena();
		// The pop-up must still be closed at 1.4 s and open by 1.6 s, which pins its delay between
		// those two times.
		HostLoop.Run(1.4f);
		Assert.False(start.popUpTermeniConditii.activeSelf);
		HostLoop.Run(0.2f);
		Assert.True(start.popUpTermeniConditii.activeSelf);
		Assert.Equal("Welcome, traveler!", start.textTitlu.text);
		Assert.Equal("I AGREE", start.textButonAccept.text);
		Assert.Equal("", start.textAfisareLog.text);

		// Accepting closes the pop-up, stores consent and player data, and only then does loading
		// begin.
		butonAcord.onClick.Invoke();

		Assert.False(start.popUpTermeniConditii.activeSelf);
		Assert.Equal("TermeniSiConditii", PlayerPrefs.GetString("PrimulAccesInJoc"));
		Assert.Equal("0", DBManager.GetPlayerData("armaDeblocata").Value);
		Assert.Equal(new List<string> { "Arriving to Transylvania... @0.1", "Waking up the vampires... @1.3", "_MainMenu @2.3" },
			MesajePanaLaMeniu());
	}

	[Fact]
	public void PrimulJoc_RomanaSiIesire()
	{
		// With a French system language, the texts checked below come out in Romanian.
		HostLoop.SystemLanguage = SystemLanguage.French;
		Scena();
		HostLoop.Run(1.6f);
		Assert.Equal("Bine ai venit, calatorule!", start.textTitlu.text);
		Assert.Equal("DE ACORD", start.textButonAccept.text);
		start.DumaLaTermeniSiConditii();
		Assert.Equal("http://game-site.example/termsro.php", HostLoop.OpenedUrls[0]);

		// Escape requests quit while the terms are still unanswered.
		HostLoop.PressKey("escape");
		HostLoop.Step();
		Assert.True(HostLoop.QuitRequested);
	}

	[Fact]
	public void JocUlterior_ConexiuniSalvate()
	{
		// Seeded before Scena because the scene reads them while it loads. With consent already
		// stored, no pop-up appears, and the saved connections add the two extra loading messages.
		PlayerPrefs.SetString("PrimulAccesInJoc", "TermeniSiConditii");
		PlayerPrefs.SetString("conectatFB", "cfb");
		PlayerPrefs.SetString("conectatGP", "cGP");
		PlayerPrefs.SetString("conectatTW", "dTW");
		// Lets the Google Play connection succeed, so its state can be checked as connected.
		GooglePlayConnection.Instance.HostCanConnect = true;
		Scena();

		Assert.Equal(new List<string> { "Arriving to Transylvania... @0.1", "Buying some garlic... @0.4", "Feeding monsters... @0.7",
			"Waking up the vampires... @1.3", "_MainMenu @2.3" }, MesajePanaLaMeniu());
		Assert.True(SufletJoc.copie.ConectatLaFB);
		Assert.True(SufletJoc.copie.ConectatLaGP);
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		// Once the menu is loaded and the consent key holds another value, Escape no longer quits.
		PlayerPrefs.SetString("PrimulAccesInJoc", "altceva");
		HostLoop.PressKey("escape");
		HostLoop.Step();
		Assert.False(HostLoop.QuitRequested);
	}

	[Fact]
	public void SufletJoc_LaStart()
	{
		PlayerPrefs.SetString("limbaJoc", "ro-RO");
		PlayerPrefs.SetFloat("vm", 0.25f);
		PlayerPrefs.SetInt("apreciazaFB", 1);
		Scena();
		// A single step runs Start, which reads the seeded language, volume and Facebook flag.
		HostLoop.Step();

		SufletJoc suflet = SufletJoc.copie;
		Assert.Equal("ro-RO", PlayerPrefs.GetString("limbaJoc"));
		Assert.Equal("Fonduri insuficiente!", suflet.textBaniInsuficienti);
		Assert.Equal(0.25f, suflet.GetComponent<AudioSource>().volume);
		Assert.True(suflet.jucatorulApreciazaFB);
		Assert.Equal("v.1.0 beta", start.textVersiuneJoc.text);
		start.DumaLaTermeniSiConditii();
		Assert.Equal("http://game-site.example/terms.php", HostLoop.OpenedUrls[0]);

		// A second SufletJoc is destroyed within one step, and copie keeps pointing at the first
		// one.
		GameObject aldoilea = new GameObject("SufletJoc");
		aldoilea.AddComponent<AudioSource>();
		aldoilea.AddComponent<SufletJoc>();
		HostLoop.Step();
		Assert.True(aldoilea == null);
		Assert.Same(suflet, SufletJoc.copie);
	}

	[Fact]
	public void SufletJoc_LimbaImplicita()
	{
		Scena();
		HostLoop.Step();
		Assert.Equal("en-US", PlayerPrefs.GetString("limbaJoc"));
		Assert.Equal("Insufficient funds!", SufletJoc.copie.textBaniInsuficienti);
		Assert.Equal(1f, SufletJoc.copie.GetComponent<AudioSource>().volume); // no volume saved yet: full
	}
}
