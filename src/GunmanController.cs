using UnityEngine;
using System;

/// <summary>
/// The hero's controller on the player object. Each frame it asks its input (GunmanInput or
/// HitmanRunnerInput, through HandleInput) for move, jump held, jump pressed, slide and fire, then
/// runs, jumps, slides, levitates and fires, and plays the Spine animation of its state.
/// </summary>
public class GunmanController : MonoBehaviour {

	public enum ActionState { IDLE, RUN, JUMP, FALL, SLIDE, DEAD }

	public delegate void InputHandler (GunmanController controller);
	/// <summary>
	/// Raised once per frame; a subscriber answers by calling Input.
	/// </summary>
	public event InputHandler HandleInput;

	[Header ("GRAFICA")]
	public SkeletonAnimation skeletonAnimation;
	public Transform graphicsRoot;
	public SkeletonUtilityBone aimPivotBone;
	[SpineBone ("", "skeletonAnimation")]
	public string footEffectBone;
	public SkeletonGhost skeletonGhost;

	[Header ("ANIMATII")]
	[SpineAnimation] public string idleAnimation = "idle";
	[SpineAnimation] public string runAnimation = "run";
	[SpineAnimation] public string jumpAnimation = "jump";
	[SpineAnimation] public string fallAnimation = "fall";
	[SpineAnimation] public string slideAnimation = "slide";
	[SpineAnimation] public string deathAnimation = "death";

	[Header ("MISCARE")]
	public float speed = 8f;
	public float jumpSpeed = 12f;
	public int maxJumps = 2;
	public string jumpSound;
	// Only Dracula may levitate: while jump is held he falls no faster than vitezaLevitare.
	public bool poateLevita;
	public float vitezaLevitare = 1f;
	public float durataSlide = 0.6f;

	[Header ("SOL")]
	// The ground is found as in ControlCaracter: a circle at the feet against the ground layers.
	public Transform punctPicioare;
	public float razaSol = 0.2f;
	public LayerMask stratSol;

	[Header ("COLLIDERE")]
	public Collider2D primaryCollider;
	public GameObject colliderDaune;

	[Header ("STARE")]
	public ActionState state = ActionState.RUN;
	public bool esteViuJucatorul = true;
	public bool potFolosiSuperPuterea = true;
	public bool peSol;
	public GunmanWeapon armaCurenta;

	Rigidbody2D corp;
	int saltariFacute;
	float sfarsitSlide;
	string animatieCurenta;
	string animatieSetupArma;
	string animatieFocArma;
	// The skeleton that holds the weapon's setup pose.
	SkeletonAnimation scheletCuArma;

	// What the input gave this frame.
	Vector2 miscare;
	bool saltTinut;
	bool saltApasat;
	bool slideApasat;
	bool focApasat;

	void Awake () {
		corp = GetComponent<Rigidbody2D>();
	}

	void Start () {
		SchimbaArma(PlayerPrefs.GetInt("armaActuala"));
	}

	/// <summary>
	/// Called by the input during HandleInput. The last call in a frame wins.
	/// </summary>
	public void Input (Vector2 move, bool jumpHeld, bool jumpPressed, bool slide, bool fire) {
		miscare = move;
		saltTinut = jumpHeld;
		saltApasat = jumpPressed;
		slideApasat = slide;
		focApasat = fire;
	}

	void Update () {
		// A dead player takes no more input until SufletJucator revives him.
		if (!esteViuJucatorul)
			return;

		miscare = Vector2.zero;
		saltTinut = saltApasat = slideApasat = focApasat = false;
		if (HandleInput != null)
			HandleInput(this);

		Vector2 viteza = corp.velocity;
		// Rising after a jump is not standing, even while the feet still touch the ground.
		peSol = viteza.y <= 0.01f && punctPicioare != null &&
			Physics2D.OverlapCircle(punctPicioare.position, razaSol, stratSol) != null;
		if (peSol)
			saltariFacute = 0;

		viteza.x = miscare.x * speed;

		if (saltApasat && saltariFacute < maxJumps) {
			viteza.y = jumpSpeed;
			saltariFacute++;
			peSol = false;
			OpresteSlide();
			SoundPalette.PlaySound(jumpSound, 1f, 1f, transform.position);
		} else if (poateLevita && saltTinut && !peSol && viteza.y < -vitezaLevitare) {
			viteza.y = -vitezaLevitare;
		}
		corp.velocity = viteza;

		if (slideApasat && peSol && state != ActionState.SLIDE) {
			state = ActionState.SLIDE;
			sfarsitSlide = Time.time + durataSlide;
			// The colliders are halved while sliding; a revive sets their scale back to 1.
			primaryCollider.transform.localScale = new Vector3(1f, 0.5f, 1f);
			if (colliderDaune != null)
				colliderDaune.transform.localScale = new Vector3(1f, 0.5f, 1f);
		}
		if (state == ActionState.SLIDE && Time.time >= sfarsitSlide)
			OpresteSlide();

		if (state != ActionState.SLIDE) {
			if (peSol)
				state = miscare.x != 0f ? ActionState.RUN : ActionState.IDLE;
			else
				state = viteza.y > 0f ? ActionState.JUMP : ActionState.FALL;
		}

		if (focApasat)
			Trage();

		JoacaAnimatia();
	}

	void OpresteSlide () {
		if (state != ActionState.SLIDE)
			return;
		state = ActionState.RUN;
		primaryCollider.transform.localScale = Vector3.one;
		if (colliderDaune != null)
			colliderDaune.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Fires the current weapon once its refire time has passed; an empty clip reloads instead.
	/// </summary>
	void Trage () {
		if (armaCurenta == null || armaCurenta.reloadLock || Time.time < armaCurenta.nextFireTime)
			return;
		if (armaCurenta.clip <= 0) {
			armaCurenta.Reload();
			return;
		}
		armaCurenta.nextFireTime = Time.time + armaCurenta.refireRate;
		armaCurenta.Fire();
		if (skeletonAnimation != null && !string.IsNullOrEmpty(animatieFocArma))
			skeletonAnimation.state.SetAnimation(2, animatieFocArma, false);
	}

	void JoacaAnimatia () {
		string nume;
		bool repeta = true;
		switch (state) {
		case ActionState.IDLE: nume = idleAnimation; break;
		case ActionState.RUN: nume = runAnimation; break;
		case ActionState.JUMP: nume = jumpAnimation; repeta = false; break;
		case ActionState.FALL: nume = fallAnimation; break;
		case ActionState.SLIDE: nume = slideAnimation; break;
		default: nume = deathAnimation; repeta = false; break;
		}
		// SelectiePersonaj may assign the skeleton after this component starts: the weapon's pose
		// moves to it. The same animation is not restarted every frame.
		if (skeletonAnimation != scheletCuArma)
			PuneArma();
		if (nume == animatieCurenta || skeletonAnimation == null || string.IsNullOrEmpty(nume))
			return;
		skeletonAnimation.state.SetAnimation(0, nume, repeta);
		animatieCurenta = nume;
	}

	/// <summary>
	/// Picks the player's weapon whose TipArma has this index (0 Catapulta_Usturoi to 5
	/// Pistol_Apa, as the weapon panel saves it under "armaActuala"). An index with no weapon on
	/// the player keeps the current one.
	/// </summary>
	public void SchimbaArma (int index) {
		foreach (GunmanWeapon arma in GetComponentsInChildren<GunmanWeapon>(true)) {
			if ((int)arma._tipArma != index)
				continue;
			armaCurenta = arma;
			animatieSetupArma = arma.setupAnim;
			animatieFocArma = arma.fireAnim;
			arma.Setup();
			PuneArma();
			return;
		}
	}

	void PuneArma () {
		scheletCuArma = skeletonAnimation;
		if (skeletonAnimation != null && !string.IsNullOrEmpty(animatieSetupArma))
			skeletonAnimation.state.SetAnimation(1, animatieSetupArma, true);
	}

	public void JucatorulAMurit () {
		esteViuJucatorul = false;
		state = ActionState.DEAD;
		primaryCollider.enabled = false;
		corp.velocity = Vector2.zero;
		JoacaAnimatia();
	}

	/// <summary>
	/// Sent by a TipSuperPutere pickup. The two enums share their names, so the pickup's type
	/// picks the player's Putere of the same name; nothing happens while a power is running.
	/// </summary>
	public void SchimbaPutere (TipSuperPutere._TipPutere tip) {
		if (!potFolosiSuperPuterea)
			return;
		SuperPuteri.TipPutere tipPutere = (SuperPuteri.TipPutere)Enum.Parse(typeof(SuperPuteri.TipPutere), tip.ToString());
		foreach (Putere putere in GetComponents<Putere>()) {
			if (putere.tipPutere != tipPutere)
				continue;
			putere.Setup(tip.ToString());
			putere.ActiveazaSuperPutere(tipPutere);
			return;
		}
	}
}
