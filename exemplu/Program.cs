// The start: the host's part for the game's first scene. It builds the objects that scene holds, as the scripts
// expect them, and runs the engine stand-in's host loop until the game loads the main menu.
// Usage: dotnet run --project exemplu [device language, e.g. English (default) or Romanian]
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static StartUP_Joc start;
	static Button butonAcord;

	static int Main(string[] args)
	{
		HostLoop.SystemLanguage = args.Length > 0 ? (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[0], true) : SystemLanguage.English;
		// One file keeps the PlayerPrefs, so a second run sees the first run's choices.
		HostLoop.PrefsFile = Path.Combine(AppContext.BaseDirectory, "exemplu.prefs");
		HostLoop.RegisterScene("_StartUP", ConstruiesteScena);
		HostLoop.LoadLevelNow("_StartUP");

		Console.WriteLine(start.textVersiuneJoc.text);
		string mesaj = "";
		bool popUpAfisat = false;
		while (Application.loadedLevelName != "_MainMenu" && Time.realtimeSinceStartup < 60f)
		{
			HostLoop.Step();
			if (start != null && start.textAfisareLog.text != mesaj)
			{
				mesaj = start.textAfisareLog.text;
				Console.WriteLine(mesaj);
			}
			if (!popUpAfisat && start != null && start.popUpTermeniConditii.activeSelf)
			{
				popUpAfisat = true;
				Console.WriteLine(start.textTitlu.text);
				Console.WriteLine(start.textButon.text);
				Console.WriteLine(start.textIntrebare.text);
				Console.WriteLine("[" + start.textButonAccept.text + "]");
				butonAcord.onClick.Invoke();
			}
		}
		Console.WriteLine("Level loaded: " + Application.loadedLevelName);
		return Application.loadedLevelName == "_MainMenu" ? 0 : 1;
	}

	static Text Text(Transform parinte, string nume)
	{
		GameObject go = new GameObject(nume);
		go.transform.SetParent(parinte);
		return go.AddComponent<Text>();
	}

	// The first scene: the persistent soul of the game, the store, and the start-up screen with its terms pop-up.
	static void ConstruiesteScena()
	{
		GameObject suflet = new GameObject("SufletJoc");
		suflet.AddComponent<AudioSource>();
		suflet.AddComponent<SufletJoc>();
		suflet.AddComponent<RealizariJucator>();

		GameObject magazin = new GameObject("IAPManager");
		magazin.AddComponent<SIS.IAPManager>();
		magazin.AddComponent<SIS.DBManager>();
		magazin.AddComponent<SIS.IAPListener>();

		GameObject ecran = new GameObject("StartUP");
		start = ecran.AddComponent<StartUP_Joc>();
		start.textVersiune = " beta";
		start.textAfisareLog = Text(ecran.transform, "textLog");
		start.textVersiuneJoc = Text(ecran.transform, "textVersiune");
		GameObject popUp = new GameObject("popUpTermeniConditii");
		popUp.transform.SetParent(ecran.transform);
		popUp.SetActive(false);
		start.popUpTermeniConditii = popUp;
		start.textTitlu = Text(popUp.transform, "titlu");
		start.textButon = Text(popUp.transform, "butonTermeni");
		start.textIntrebare = Text(popUp.transform, "intrebare");
		start.textButonAccept = Text(popUp.transform, "butonAccept");
		butonAcord = start.textButonAccept.gameObject.AddComponent<Button>();
		butonAcord.onClick.AddListener(start.SUNT_DE_ACORD_TC);
	}
}
