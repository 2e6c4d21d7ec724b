/*
 * Moves a 2D character through its Rigidbody2D, either running right on its own or following the
 * horizontal axis, and picks body animations from the resulting speed. Update reads input into x
 * and chooses the animation, then FixedUpdate tests for ground with a circle and writes x into the
 * horizontal velocity, keeping the vertical one. SeteazaAnimatia remembers the last animation
 * name, so repeated requests do nothing.
 */
using UnityEngine;

namespace AlvoLia
{
    public class ControlCaracter : MonoBehaviour
    {

        [Header("PARAMETRI DE BAZA")]
        public float vitezaAlergare = 10f;
        public float putereSalt = 100f;
        Rigidbody2D corp2d;
        public bool pePamant;
        [HideInInspector]
        public Vector2 pozitiaDeJos = Vector2.zero;
        public float razaColiziune = 10f;

        public LayerMask layerColiziune;

        public SkeletonAnimation scheletAnimatie;

        public bool alergareAutomata;

        void Awake()
        {
            corp2d = GetComponent<Rigidbody2D>();
        }

        float x;
        float y;

        bool saltDublu;
        float timpApasat;
        string animatieCur;


        void Update()
        {
            if (alergareAutomata)
            {
                // In automatic mode x is just vitezaAlergare. At the default 10 it is at most 18,
                // so walk plays. Values above 18 and below 20 leave the current animation as it
                // is.
                x = 1 * vitezaAlergare;
                if (x >= 20)
                {
                    SeteazaAnimatia("run", true);
                }
                else if (x <= 18)
                {
                    SeteazaAnimatia("walk", true);
                }

            }

            else if (!alergareAutomata)
            {
                // The jump fires when the button is released, not when it is pressed.
                bool apasatSalt = Input.GetButtonUp("Jump");
                bool apasatFire = Input.GetButtonDown("Fire1");


                x = Input.GetAxis("Horizontal") * vitezaAlergare;

                if (x == 0 && pePamant)
                {
                    SeteazaAnimatia("idle", true);
                }

                // The axis is scaled by vitezaAlergare, so with the default 10 run is never
                // reached. With 20, run starts once the axis reaches 0.9, since 20 × 0.9 = 18.
                if ((x >= 18 || x <= -18) && pePamant)
                {
                    SeteazaAnimatia("run", true);
                }

                if (pePamant && apasatSalt)
                {
                    Salt();
                    timpApasat = Time.time;
                    Debug.Log("Timp apasata: " + timpApasat);
                }
                else
                {
                    apasatSalt = false;
                }

                if (apasatFire)
                {
                    Trage();
                }
            }

            timpApasat = 0;

        }

        void FixedUpdate()
        {
            Vector2 pozitieJos = pozitiaDeJos;
            pozitieJos.x += transform.position.x;
            pozitieJos.y += transform.position.y;
            // The circle centre is pozitiaDeJos taken as an offset from the object's position. Any
            // collider on layerColiziune within razaColiziune counts as ground.
            pePamant = Physics2D.OverlapCircle(pozitieJos, razaColiziune, layerColiziune);
            corp2d.velocity = new Vector2(x, corp2d.velocity.y);
        }

        void SeteazaAnimatia(string numeAnimatie, bool repeta)
        {
            // Returning on a repeat keeps a looping animation from restarting at its first frame
            // on every Update.
            if (numeAnimatie == animatieCur)
            {
                return;
            }
            // The animation is always set on track 0, so a new one replaces whatever plays there.
            scheletAnimatie.state.SetAnimation(0, numeAnimatie, repeta);
            animatieCur = numeAnimatie;

            Debug.Log("Animatie curenta:" + numeAnimatie);
        }

        public void Salt()
        {
            Vector2 vitezaRb = corp2d.velocity;
            corp2d.velocity = new Vector2(vitezaRb.x, putereSalt);
            SeteazaAnimatia("jump", false);
        }

        public void Trage()
        {
            SeteazaAnimatia("shoot", true);
            corp2d.velocity = new Vector2(corp2d.velocity.x, corp2d.velocity.y); //in caz ca schimb pozitionarea sprite-ului
        }

        void OnDrawGizmos()
        {
            Gizmos.color = Color.white;
            Vector2 pozitieJos = pozitiaDeJos;
            pozitieJos.x = transform.position.x;
            pozitieJos.y = transform.position.y;
            Gizmos.DrawWireSphere(pozitieJos, razaColiziune);
        }
    }
}
