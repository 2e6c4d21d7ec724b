/*
 * Picks a weighted random gift, shows it and adds a random amount of it to the player's saved
 * data. Recompenseaza sums the weights, draws a number and lets AlegeUnCadou walk the list. The
 * walk leaves the chosen gift's name and value range in _nc, _valMin and _valMax. The fb, tw and
 * fn cases pay once each per instance, while CadouZilnic pays on every call. OferaRecompensa waits
 * in real time, plays a sound, schedules hiding and credits the amount to DBManager by gift name.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace AlvoLia
{
    /// <summary>
    /// Waits on Time.realtimeSinceStartup instead of scaled time, so these pauses keep running
    /// while Time.timeScale is 0 or slowed. The gift flow uses it for its 0.2, 0.5 and 2 second
    /// delays.
    /// </summary>
    public static class CoroutineIgnoraTimp
    {
        public static IEnumerator AsteaptaTimpReal(float timp)
        {
            float start = Time.realtimeSinceStartup;
            while (Time.realtimeSinceStartup < start + timp)
                yield return null;
        }
    }

    public class SistemCadouAleatoriu : MonoBehaviour
    {
        #region Clase

        /// <summary>
        /// One candidate gift. probabilitate is a relative weight, not a probability: weights 1, 1
        /// and 2 give the third gift half the draws. The amount runs from valoareMinima up to but
        /// not including valoareMaxima, because the integer Random.Range excludes its upper bound.
        /// </summary>
        [Serializable]
        public class Cadou
        {
            [SerializeField] public string numeCadou;
            public GameObject referintaCadou;
            public int valoareMaxima;
            public int valoareMinima;
            public float probabilitate = 1f;
        }

        #endregion


        [Header("REFERINTE PANOU SI TEXT")] public GameObject panouCadou;

        public Text textValoareCadou;
        public AudioClip efectSonor;
        /// <summary>
        /// When true, AscundeSiActualizeaza leaves the gift on screen after payout; Start forces it
        /// false on the object named _GUI_JUCATOR.
        /// </summary>
        public bool premiuFinalizareNivel;
        private AudioSource _audio;
        /// <summary>
        /// One-shot flags for the fb, tw and fn cases. Once a flag is set, later calls with that
        /// case start no payout for this instance.
        /// </summary>
        public bool oferitFB;
        public bool oferitTW;
        public bool oferitFN;
        /// <summary>
        /// Name and value range of the last gift AlegeUnCadou visited, which is the gift it
        /// returns; Recompenseaza reads them right after the draw.
        /// </summary>
        private string _nc = string.Empty;
        private int _valMax;
        private int _valMin;
        /// <summary>
        /// Set by the CadouZilnic case, then read and cleared by OferaRecompensa after its first
        /// wait.
        /// </summary>
        private bool premiuZilnic;


        [Header("LISTA CADOURI:")]
        [Space(5)]
        public List<Cadou> cadouri = new List<Cadou>();


        private void Start()
        {
            _audio = GetComponent<AudioSource>();

            // With no candidates, the panel and gift objects are left as they are.
            if (cadouri.Count == 0)
            {
                Debug.LogWarning("Nu am gasit nici-un cadou(candidat) pentru initiere aleatorie.", this);
                return;
            }

            // If either reference is unassigned, both are looked up by object name, replacing the
            // one that was set.
            if (panouCadou == null || textValoareCadou == null)
            {
                panouCadou = GameObject.Find("_CadouriAleatoriu");
                textValoareCadou = GameObject.Find("TextValoareCadou").GetComponent<Text>();
            }

            if (panouCadou.gameObject.activeInHierarchy)
                panouCadou.gameObject.SetActive(false);

            // Every gift object starts hidden, and Recompenseaza reveals only the chosen one.
            for (int i = 0; i < cadouri.Count; i++)
            {
                cadouri[i].referintaCadou.gameObject.SetActive(false);
            }

            if (gameObject.name == "_GUI_JUCATOR")
            {
                premiuFinalizareNivel = false;
            }
        }


        public void Recompenseaza(string caz)
        {
            float suma = SumaGreutati();

            // Requires a nonempty list. The float Random.Range can return suma itself, and
            // AlegeUnCadou still maps that value to the last gift.
            var obiectCadou = AlegeUnCadou(UnityEngine.Random.Range(0f, suma));
            // Must come after AlegeUnCadou, which fills _valMin and _valMax as a side effect. A
            // range of 1 to 5 gives 1 to 4, and equal bounds give that value.
            var recompensa = UnityEngine.Random.Range(_valMin, _valMax);

            if (obiectCadou.referintaCadou != null)
            {
                if (!oferitFB && caz == "fb")
                {
                    StartCoroutine(OferaRecompensa(_nc, recompensa));
                    panouCadou.gameObject.SetActive(true);
                    oferitFB = true;
                }
                if (!oferitTW && caz == "tw")
                {
                    StartCoroutine(OferaRecompensa(_nc, recompensa));
                    panouCadou.gameObject.SetActive(true);
                    oferitTW = true;
                }
                if (!oferitFN && caz == "fn")
                {
                    StartCoroutine(OferaRecompensa(_nc, recompensa));
                    panouCadou.gameObject.SetActive(true);
                    oferitFN = true;
                }
                // Unlike the social cases, the daily case has no flag and pays on every call.
                if (caz == "CadouZilnic")
                {
                    premiuZilnic = true;
                    StartCoroutine(OferaRecompensa(_nc, recompensa));
                    panouCadou.gameObject.SetActive(true);
                }

                // The chosen gift and its amount are shown only if that gift object is not already
                // visible, so a gift still on screen keeps its earlier text.
                if (!obiectCadou.referintaCadou.gameObject.activeInHierarchy)
                {
                    obiectCadou.referintaCadou.gameObject.SetActive(true);
                    textValoareCadou.text = "x" + recompensa;
                    textValoareCadou.gameObject.SetActive(true);
                }
            }
            else
                Debug.LogError("***EROARE: LIPSEC UNUNUL SAU MAI MULTE CADOURI DIN LISTA.", this);
        }


        /// <summary>
        /// Total of all weights; weights 1, 1 and 2 give 4.
        /// </summary>
        private float SumaGreutati()
        {
            float suma = 0;
            for (int i = 0; i < cadouri.Count; i++)
            {
                Cadou t = cadouri[i];
                suma = suma + t.probabilitate;
            }
            return suma;
        }

        /// <summary>
        /// Subtracts each weight from num until num fits within one weight. With weights 1, 1, 2
        /// and num 2.5: 2.5 &gt; 1 leaves 1.5, then 1.5 &gt; 1 leaves 0.5, then 0.5 &lt;= 2 picks
        /// the third gift. Returning the last gift covers a num that ends just above the total
        /// through float rounding.
        /// </summary>
        private Cadou AlegeUnCadou(float num)
        {
            for (int i = 0; i < cadouri.Count; i++)
            {
                Cadou t = cadouri[i];
                float probabilitate = t.probabilitate;
                _nc = t.numeCadou;
                _valMax = t.valoareMaxima;
                _valMin = t.valoareMinima;

                if (num <= probabilitate)
                    return t;
                num -= probabilitate;
            }
            return cadouri[cadouri.Count - 1];
        }

        private IEnumerator OferaRecompensa(string _numeC, int _valRecompensa)
        {
            // The name and amount arrive as arguments, so a later draw that changes _nc does not
            // alter this payout.
            yield return StartCoroutine(CoroutineIgnoraTimp.AsteaptaTimpReal(.2f));
            if (premiuZilnic)
            {
                StartCoroutine(TrimiteDenumirePremiuZilnic(_numeC));
                premiuZilnic = false;
            }

            _audio.PlayOneShot(efectSonor);

            yield return StartCoroutine(CoroutineIgnoraTimp.AsteaptaTimpReal(.5f));

            // The hide coroutine starts here but acts 2 real seconds later, so the credit below
            // happens first.
            StartCoroutine(AscundeSiActualizeaza());

            // Each name is a player data key, read as an int and written back with the amount
            // added. UsturoiBani goes through the funds call for the usturoi currency instead. A
            // name without a case credits nothing but still refreshes the inventory.
            switch (_numeC)
            {
                case "PrUsturoi":
                    var np_usturoi = SIS.DBManager.GetPlayerData("np_usturoi").AsInt;
                    SIS.DBManager.SetPlayerData("np_usturoi", new SimpleJSON.JSONData(np_usturoi + _valRecompensa));
                    break;

                case "PrEsenta":
                    var np_esenta = SIS.DBManager.GetPlayerData("np_esenta").AsInt;
                    SIS.DBManager.SetPlayerData("np_esenta", new SimpleJSON.JSONData(np_esenta + _valRecompensa));
                    break;

                case "PrTaruse":
                    var np_taruse = SIS.DBManager.GetPlayerData("np_taruse").AsInt;
                    SIS.DBManager.SetPlayerData("np_taruse", new SimpleJSON.JSONData(np_taruse + _valRecompensa));
                    break;

                case "PrArgint":
                    var np_argint = SIS.DBManager.GetPlayerData("np_argint").AsInt;
                    SIS.DBManager.SetPlayerData("np_argint", new SimpleJSON.JSONData(np_argint + _valRecompensa));
                    break;

                case "PrFoc":
                    var np_foc = SIS.DBManager.GetPlayerData("np_foc").AsInt;
                    SIS.DBManager.SetPlayerData("np_foc", new SimpleJSON.JSONData(np_foc + _valRecompensa));
                    break;

                case "PrApa":
                    var np_apa = SIS.DBManager.GetPlayerData("np_apa").AsInt;
                    SIS.DBManager.SetPlayerData("np_apa", new SimpleJSON.JSONData(np_apa + _valRecompensa));
                    break;

                case "Invieri":
                    var invieri = SIS.DBManager.GetPlayerData("invieri").AsInt;
                    SIS.DBManager.SetPlayerData("invieri", new SimpleJSON.JSONData(invieri + _valRecompensa));
                    Debug.Log("PREMIU OFERIT ESTE: " + _numeC + " IN VALOARE DE: " + _valRecompensa);
                    break;

                case "UsturoiBani":
                    SIS.DBManager.IncreaseFunds("usturoi", _valRecompensa);
                    break;
            }

            SufletJoc.copie.ActualizareInventar();
        }

        private IEnumerator AscundeSiActualizeaza()
        {
            yield return StartCoroutine(CoroutineIgnoraTimp.AsteaptaTimpReal(2f));


            // With premiuFinalizareNivel set, the gifts and the amount text stay visible.
            if (!premiuFinalizareNivel)
            {
                for (int i = 0; i < cadouri.Count; i++)
                {
                    if (!premiuFinalizareNivel)
                        cadouri[i].referintaCadou.gameObject.SetActive(false);

                    textValoareCadou.gameObject.SetActive(false);
                    Debug.Log("AM INCHIS CADOUL ");
                }
            }
        }

        /// <summary>
        /// Hides every gift object regardless of premiuFinalizareNivel, and leaves the amount text
        /// and panel as they are.
        /// </summary>
        public void AscundeCadouriFortat()
        {
            for (int i = 0; i < cadouri.Count; i++)
            {
                cadouri[i].referintaCadou.gameObject.SetActive(false);
            }
        }

        private IEnumerator TrimiteDenumirePremiuZilnic(string _dp)
        {
            // This wait uses scaled time, unlike the other waits here.
            yield return new WaitForSeconds(.3f);
            GetComponent<CadouZilnic>().SchimbaDenumirePremiu(_dp);
        }
    }
}
