/*
 * Sets how much a SimpleEvent on the same object changes its energy bar on trigger enter, chosen
 * in Start from the current MadLevel group name. The value rises by chapter, from 15 in The Castle
 * in steps of 5 to 50 in The Graveyard, then 60 in The Mindscape. A group matching none of the
 * names keeps the value already set on the component.
 */
using UnityEngine;
using EnergyBarToolkit;

public class ValoriDaune : MonoBehaviour 
{
	private SimpleEvent managerEvenimente;
	
	// NIVELUL CURENT //
	public string capitolCastel            = "The Castle";
	/// <summary>
	/// These are public, so their Inspector values override these defaults; matching against
	/// currentGroupName is an exact, case-sensitive string comparison.
	/// </summary>
	public string capitolDungeon           = "The Dungeon"; 
	public string capitolCave              = "The Cave";
	public string capitolBlackForest       = "The Black Forest";
	public string capitolRedLake           = "The Red Lake";
	public string capitolCornfield         = "The Cornfield";
	public string capitolVillage           = "The Village";
	public string capitolGraveyard         = "The Graveyard";
	public string capitolMindscape         = "The Mindscape";
	
	void Start ()
	{
		// Fetched in Start; without a SimpleEvent, the first matching branch throws, while an
		// unmatched group touches nothing.
		managerEvenimente = GetComponent<SimpleEvent>();
		
		// The Castle
		if(MadLevelManager.MadLevel.currentGroupName == capitolCastel)
		{
			// Each matching branch overwrites the same field; the names are distinct, so at most
			// one branch applies.
			managerEvenimente.onTriggerEnterAction.changeBarValue = 15f;
		}
		
		// The Dungeon
		if(MadLevelManager.MadLevel.currentGroupName == capitolDungeon)
		{
			managerEvenimente.onTriggerEnterAction.changeBarValue = 20f;
		}
		
		// The Cave
		if(MadLevelManager.MadLevel.currentGroupName == capitolCave)
		{
			managerEvenimente.onTriggerEnterAction.changeBarValue = 25f;
		}
		
		// The Black Forest
		if(MadLevelManager.MadLevel.currentGroupName == capitolBlackForest)
		{
			managerEvenimente.onTriggerEnterAction.changeBarValue = 30f;
		}
		
		// The Red Lake
		if(MadLevelManager.MadLevel.currentGroupName == capitolRedLake)
		{
			managerEvenimente.onTriggerEnterAction.changeBarValue = 35f;
		}

		// The Cornfield
		if(MadLevelManager.MadLevel.currentGroupName == capitolCornfield)
		{
			managerEvenimente.onTriggerEnterAction.changeBarValue = 40f;
		}
		
		// The Village
		if(MadLevelManager.MadLevel.currentGroupName == capitolVillage)
		{
			managerEvenimente.onTriggerEnterAction.changeBarValue = 45f;
		}
			
		// The Graveyard
		if(MadLevelManager.MadLevel.currentGroupName == capitolGraveyard)
		{
			managerEvenimente.onTriggerEnterAction.changeBarValue = 50f;
		}
		
		// The Mindscape
		if(MadLevelManager.MadLevel.currentGroupName == capitolMindscape)
		{
			managerEvenimente.onTriggerEnterAction.changeBarValue = 60f;
		}
	}
}
