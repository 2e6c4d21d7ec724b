/*
 * Drives a spider enemy in one of two modes chosen by _tipPaianjen. The close mode starts a
 * looping attack animation once, in Awake. The distant mode is checked every LateUpdate. While the
 * player is within range, it reveals the spider and web and spits venom through ScuipaVenin, and
 * the atac flag blocks further spits for one second. Either mode dies once on a Proiectil trigger,
 * adding 50 points and one kill.
 */
using UnityEngine;
using System.Collections;

public class InamicPaianjen : MonoBehaviour 
{
	public enum TipPaianjen {
		Apropiat = 0,
		Distant
	}
	
	[Header("Referinte")]
	[SerializeField] public TipPaianjen _tipPaianjen; 
	public Transform                jucator;
	public Rigidbody2D              paianjen;
    public Rigidbody2D              proiectilVenin;
	public GameObject               panza;
	public Transform                guraPaianjen;
	public GameObject	            efectMoartePaianjen;
	/// <summary>
	/// Compared against a squared distance, so a value of 100 means a range of 10 units.
	/// </summary>
	public float _distantaAtac;
	
	[Header("Animatii")]
	[SpineAnimation] public string animIdle;
	[SpineAnimation] public string animAtac;
	[SpineAnimation] public string animScuipa;
	
	private SkeletonAnimation      ska;
	private bool atac;
	private float distanta;
	private int numaraProiectilele;
	private Quaternion pirueta180;
	private IEnumerator scuipa;
	private bool lovit;
	
	public float _putereTragere = 20f;
	/// <summary>
	/// Spitting continues while the count is at most this value, so with 6 up to 7 projectiles are
	/// fired (counts 0 through 6).
	/// </summary>
	public int   limitaProiectile = 6;
	
	void Awake()
	{
		ska = GetComponent<SkeletonAnimation>();
		
		// valori initiale
		pirueta180 = Quaternion.Euler(0f,-180f,0f);
		
		// The skeleton and web start hidden; the distant mode reveals them when the player first
		// comes in range.
		if(ska.enabled){ska.enabled = false;}
		if(panza.gameObject.activeInHierarchy){panza.gameObject.SetActive(false);}
		
		switch(_tipPaianjen)
		{
			case TipPaianjen.Apropiat:  PaianjenApropiat(); break;
			case TipPaianjen.Distant:   PaianjenDistant();  break;
		}
	}
	
	void LateUpdate()
	{
		if(_tipPaianjen == TipPaianjen.Distant){PaianjenDistant();}
	}
	
	
	void PaianjenDistant()
	{
		if(jucator != null && atac == false && numaraProiectilele <= limitaProiectile)
		{
			distanta = (jucator.position - transform.position).sqrMagnitude;
			
			if(distanta < _distantaAtac)
			{
                // Revealed only once, so the appearance sound plays only on the first approach.
                if(ska.enabled == false && panza.gameObject.activeInHierarchy == false)
                {
					ska.enabled       = true;
					panza.gameObject.SetActive(true);
					
					SoundPalette.PlaySound("PAIANJEN/snd_paianjen");
				}
				
				ska.AnimationName = animScuipa;
				paianjen.isKinematic = false;
				StartCoroutine(scuipa = ScuipaVenin());
			}
			
			// Inside this range the spit just started is stopped, which leaves atac set, so the
			// spider spits no more; it turns away and is deactivated 5 seconds later. With no spit
			// started, Invoke is queued again on every frame this holds.
			if(distanta <= 65f)
			{
				if(scuipa != null){StopCoroutine(scuipa);}
				transform.rotation = pirueta180;
				Invoke("OprestePaianjenul",5f);
			}
		}
	}
	
	IEnumerator ScuipaVenin()
	{
		atac = true;
		numaraProiectilele ++;
		
		// Fired along the mouth's local left at _putereTragere and removed after 1.5 seconds,
		// whether or not it hits.
		Rigidbody2D clona = Instantiate(proiectilVenin, guraPaianjen.position, Quaternion.identity) as Rigidbody2D;
		clona.velocity = guraPaianjen.TransformDirection(Vector3.left * _putereTragere);
		
		SoundPalette.PlaySound("PAIANJEN/snd_aruncare");
		
		Destroy(clona.gameObject,1.5f);
		yield return new WaitForSeconds(1f);
		atac = false;
	}
		
	void OprestePaianjenul()
	{
		if(scuipa != null){StopCoroutine(scuipa);}
		paianjen.gameObject.SetActive(false);
		panza.gameObject.SetActive(false);
	}
	
	void PaianjenApropiat()
	{
		ska.timeScale = 1.5f;
		ska.state.SetAnimation(1,animAtac,true);
		paianjen.isKinematic = false;
	}
	
	void OnTriggerEnter2D(Collider2D obiect)
	{
		// lovit blocks a second hit during the 0.35 second delay before destruction, so the score
		// is added once.
		if(obiect.CompareTag("Proiectil") && !lovit)
		{
			lovit = true;
			GameObject efectMoarte = CFX_SpawnSystem.GetNextObject(efectMoartePaianjen, true);
			efectMoarte.transform.position = new Vector2(guraPaianjen.transform.position.x,guraPaianjen.transform.position.y);
			
			SoundPalette.PlaySound("PAIANJEN/snd_aruncare");
			
			SufletJoc.copie.PunctajCurent += 50;
			SufletJoc.copie.InamiciCurent ++;
			
			Destroy(gameObject,0.35f);
		}
	}
}
