/*
 * Moves the player's respawn point to a checkpoint when the player's collider enters its trigger,
 * and shows a localized message with sound, light and particle effects. OnEnable reads the saved
 * volume and, three seconds later, loads the message text through InCeLimbaEsteJoul and
 * SchimbaTextCheckPoint. Start checkpoints only play the particle effect, and skip it on the first
 * entry.
 */
using UnityEngine;


public class CheckPoint : MonoBehaviour
{
		public enum TipCheckpoint
		{
				Start,
				Traseu
		}
		;
	[Header (
			"GUI & SUFLET JUCATOR")]
		public TipCheckpoint _tipCheckpoint;
		public GUI_JUCATOR _guiJucator;
		public SufletJucator _sufletJucator;
		[Header ("PUNCT INVIERE & EFECTE")]
		public Transform _punctInviere;
		public GameObject imagineLumina;
		public GameObject efectInviere;

	private string textCheckPoint;
		private bool CPDeclansat;
		/// <summary>
		/// Volume for the checkpoint sound, read from the PlayerPrefs key "ves", or 1 when no value
		/// is saved.
		/// </summary>
		private float vefs;

	private void OnEnable()
	{
		Invoke("InCeLimbaEsteJoul",3f);
		vefs = PlayerPrefs.GetFloat ("ves", 1);
		
	}
	void OnTriggerEnter2D (Collider2D eticheta)
	{
		if (eticheta.gameObject.name == "ColliderJucator" && _tipCheckpoint == TipCheckpoint.Traseu) {
				_guiJucator.AfiseazaMesaj (textCheckPoint);
				// Building the position from a Vector2 sets z to 0, so only x and y are copied
				// from the checkpoint.
				_punctInviere.position = new Vector2 (transform.position.x, transform.position.y);
				_sufletJucator.punctInviere.transform.position = _punctInviere.transform.position;

				SoundPalette.PlaySound ("GUI/snd_CheckPoint",vefs,1f,transform.position);
				imagineLumina.gameObject.SetActive (true);
				PathologicalGames.SpawnPool poolSpawn = PathologicalGames.PoolManager.Pools ["Particule"];
				Transform instanta = poolSpawn.Spawn (efectInviere);
                    instanta.transform.localPosition = transform.localPosition;
		}

		// The first entry into a Start checkpoint only sets the flag. From the second entry on,
		// the block below spawns the particle effect.
		if (eticheta.gameObject.name == "ColliderJucator" && _tipCheckpoint == TipCheckpoint.Start && !CPDeclansat) 
		{
				CPDeclansat = true;
			return;
		}
		if (eticheta.gameObject.name == "ColliderJucator" && _tipCheckpoint == TipCheckpoint.Start && CPDeclansat) {               
                    PathologicalGames.SpawnPool poolSpawn = PathologicalGames.PoolManager.Pools["Particule"];
                    Transform instanta = poolSpawn.Spawn(efectInviere);
                    instanta.transform.localPosition = transform.localPosition;
		}
	}

		private void InCeLimbaEsteJoul()
		{
		var limba = SufletJoc.copie.limbaPrestabilita;
		if (string.IsNullOrEmpty(limba))
		{
			limba = "en-US";

		}
		SchimbaTextCheckPoint(limba);
	}
		
		
		//--------------------------------
			private void SchimbaTextCheckPoint (string _limba)
			{
				// Any other language code leaves textCheckPoint unchanged.
				switch (_limba) {
				case "en-US":
					textCheckPoint = SufletJoc.copie.ml.GetTextValue ("GP_CHECKPOINT_SALVAT");
				break;
			case "ro-RO":
					textCheckPoint = SufletJoc.copie.ml.GetTextValue ("GP_CHECKPOINT_SALVAT");
				break;
				}
			}
		//--------------------------------
}
