/*
 * Keeps an in-memory table of scores per player and score type, with a counter that rises on every
 * write or reset so callers can detect changes, and also reads and submits the player's Facebook
 * score. Init creates the table lazily and every accessor calls it first, so Reset only drops the
 * table. Debug helpers fill it with random scores for the preset names.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ScoreManager : MonoBehaviour {
	
	public UnityEngine.UI.Text puncteFB;

	int startScore;
	private Dictionary<string, Dictionary<string,int>> playerScores;
	private int changeCounter;
	
	public string[] numeJucatori = new string[10] { "Tudor", "Radu", "Bro", "Katik", "Baba", "Vampirul", "Ioana", "Vlady", "Dracula", "Elena" };
	
	void Start()
	{
		PunctajFB(); 

		// startScore comes from local prefs and is the base AdaugaPuncteFB adds to, not the score
		// loaded from Facebook.
		startScore = PlayerPrefs.GetInt("PunctajTotal");
	}
	
	private void Init()
	{
		if (playerScores != null) return;
		playerScores = new Dictionary<string,Dictionary<string,int>>();
	}
	
	public void Reset()
	{
		changeCounter++;
		playerScores = null;
	}
	
	/// <summary>
	/// A missing player or score type reads as 0, which lets ChangeScore start new entries from
	/// zero.
	/// </summary>
	public int GetScore(string username, string scoreType)
	{
		Init();
		if (!playerScores.ContainsKey(username))
			return 0;
		if (!playerScores[username].ContainsKey(scoreType))
			return 0;
		return playerScores[username][scoreType];
	}
	
	public void SetScore(string username, string scoreType, int value)
	{
		Init();
		changeCounter++;
		if (!playerScores.ContainsKey(username))
		{
			playerScores[username] = new Dictionary<string, int>();
		}
		playerScores[username][scoreType] = value;
	}
	
	public void ChangeScore(string username, string scoreType, int amount)
	{
		Init();
		int prevScore = GetScore(username, scoreType);
		SetScore(username, scoreType, prevScore + amount);
	}
	
	public string[] GetPlayerNames()
	{
		Init();
		return playerScores.Keys.ToArray<string>();
	}
	
	public string[] GetPlayerNames(string sortingScoreType)
	{
		Init();
		// Players lacking that score type sort as 0; highest score comes first.
		return playerScores.Keys.OrderByDescending((n) => GetScore(n, sortingScoreType)).ToArray<string>();
	}
	
	public int GetChangeCounter()
	{
		return changeCounter;
	}
	
	public void DEBUG_ADD_KILL_TO_QUILL()
	{
		var randomizer = Random.Range(0, numeJucatori.Length);
		var name = numeJucatori[randomizer];
		// Integer Random.Range excludes its upper bound, so the bonus is 100 to 999.
		var randInc = Random.Range(100, 1000);
		ChangeScore(name, "punctaj", randInc);
		Debug.Log("Norocosul: "+name.ToUpper()+" a primit: "+randInc);
	}
	
	public void PopuleazaListaJucatori()
	{
		foreach (var nume in numeJucatori)
		{
			var name = nume;
			int len = name.Length;
			for (int i=0;i<len;i++)
			{
				SetScore(name, "punctaj", UnityEngine.Random.Range(100, 10000));
			}
		}
	}
	

	public void AdaugaPuncteFB(){

			// Each call adds 100: a stored 500 is submitted as 600, then 700 on the next call.
			startScore += 100;
			SPFacebook.instance.SubmitScore(startScore);
			Debug.LogWarning("***FB: am adaugat pe fb " + startScore + " de puncte!");

	}
	
	public void PunctajFB(){
			SPFacebook.instance.LoadPlayerScores(); 
			puncteFB.text = "Punctajul meu pe FB: " + SPFacebook.instance.GetScoreByUserId(FB.UserId).ToString();

			Debug.LogWarning("***FB: puncatj actualizat!");
	}
	

	
	/*
	 * Functii diverse
	 */
	
	public void MergiLaMeniu(string _numeNivel){		
				if(string.IsNullOrEmpty(_numeNivel)){
					Debug.LogWarning("***UPS: ai uitat sa precizezi la ce nivel sa merg!");
				}
				else{
					Application.LoadLevel(_numeNivel);
				}			
	}
}
