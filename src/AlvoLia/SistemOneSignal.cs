/*
 * Starts push notifications one second after Awake and registers a handler for incoming
 * notifications. About two seconds later it reads the SIM operator code from the Android telephony
 * service. The code is kept in a static field that all instances share. OperatorSIM maps known
 * codes to a OneSignal tag value and a PlayerPrefs entry, and VerificaSIM and DeUndeEsteJucatorul
 * read that same field, so they give meaningful results only after OperatorSIM has run. Data
 * carried by incoming notifications is turned into the static extraMessage string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace AlvoLia
{
	/// <summary>
	///  Aici sunt toate scripturile facute sa fie simple si functionale cu sistemul jocului Escape From Transylvania
	/// </summary>
	 
	public class SistemOneSignal : MonoBehaviour
	{
		/// <summary>
		/// Tag key under which the operator name is sent to OneSignal, set in the Inspector.
		/// </summary>
		public string eticheta;
		/// <summary>
		/// Filled by DeUndeEsteJucatorul with either "ROMANIA" or "STRAIN".
		/// </summary>
		public string taraJucator;

		private static string rezultat;
		/// <summary>
		/// Static, so every instance sees the code stored by whichever instance last ran
		/// OperatorSIM.
		/// </summary>
		private static string operatorTel;
		private static string extraMessage;
	
		void Awake()
		{
			StartCoroutine(InitiereOneSignal());
			// The coroutine pauses at its first yield before it registers the handler, so this
			// reset always happens before a notification can reach HandleNotification.
			extraMessage = null;
            
		}

		private IEnumerator InitiereOneSignal()
		{
			yield return new WaitForSeconds(1f);
			GoogleCloudMessageService.Instance.InitOneSignalNotifications();
			GoogleCloudMessageService.ActionGameThriveNotificationReceived += HandleNotification;
			// Invoke looks the method up by name at run time, so renaming OperatorSIM without
			// changing this string stops the SIM lookup with no compile error; the lookup runs
			// about three seconds after Awake.
			Invoke("OperatorSIM", 2f);
			Debug.Log("Sistem notificari OneSignal initiate!");
		}

		private void OperatorSIM()
		{
			// Asks the current Android activity for the "phone" system service and calls
			// getSimOperator on it, so this only works on an Android device.
			AndroidJavaObject telefonObject = AndroidUtil.Activity.Call<AndroidJavaObject>("getSystemService", new object[]{"phone"});

			rezultat = telefonObject.Call<string>("getSimOperator");

			operatorTel = rezultat.ToString();

			// Codes not matched by any branch send no tag and leave the stored PlayerPrefs value
			// unchanged. For example, "22606" sends the tag value "Telekom" and stores "TELEKOM"
			// under "operatorTel".
			if (operatorTel == "22603" || operatorTel == "22606")
			{
				OneSignal.SendTag(eticheta, "Telekom");
                PlayerPrefs.SetString("operatorTel", "TELEKOM");

			}
			else if (operatorTel == "22601")
			{
				OneSignal.SendTag(eticheta, "Vodafone");
                PlayerPrefs.SetString("operatorTel", "VODAFONE");

			}
			else if (operatorTel == "22605")
			{
				OneSignal.SendTag(eticheta, "DigiMobil");
                PlayerPrefs.SetString("operatorTel", "DIGI");
			}
			else if (operatorTel == "22610")
			{
				OneSignal.SendTag(eticheta, "Orange");
                PlayerPrefs.SetString("operatorTel", "ORANGE");
			}
			else if (string.IsNullOrEmpty(operatorTel))
			{
				// After this replacement the field is no longer empty, so VerificaSIM no longer
				// logs the missing-SIM message and DeUndeEsteJucatorul reports STRAIN.
				operatorTel = "Operator necunoscut";
				OneSignal.SendTag(eticheta, "Necunoscut");
                PlayerPrefs.SetString("operatorTel", "NECUNOSCUT");
            }

			Debug.Log("<<<<<<<<<<<<<<OPERATOR SIM: " + rezultat);
		}

		/// <summary>
		/// Only writes to the log: the code for each of the five known values, or a missing-SIM
		/// line while the field is still null or empty.
		/// </summary>
		public void VerificaSIM() // folosit pentru verificarea pozitiei / teritoriului
		{
			if (operatorTel == "22603")
			{
				Debug.Log("<<<<<<<<<<<<<<OPERATOR SIM: " + operatorTel);
			}

			if (operatorTel == "22606")
			{
				Debug.Log("<<<<<<<<<<<<<<OPERATOR SIM: " + operatorTel);
			}

			if (operatorTel == "22601")
			{
				Debug.Log("<<<<<<<<<<<<<<OPERATOR SIM: " + operatorTel);
			}

			if (operatorTel == "22605")
			{
				Debug.Log("<<<<<<<<<<<<<<OPERATOR SIM: " + operatorTel);
			}

			if (operatorTel == "22610")
			{
				Debug.Log("<<<<<<<<<<<<<<OPERATOR SIM: " + operatorTel);
			}

			if (string.IsNullOrEmpty(operatorTel))
			{
				Debug.Log("<<<<<<<<<<<<<<OPERATOR SIM INEXISTENT>>>>>>>>>>>>>>>>>>");
			}
		}

		/// <summary>
		/// The checks are chained with else, so only the first key present, in the order discount,
		/// bonusCredits, actionSelected, sets extraMessage; a payload with both discount and
		/// bonusCredits keeps the discount text.
		/// </summary>
		private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
		{
			MonoBehaviour.print("GameControllerExample:HandleNotification");
			MonoBehaviour.print(message);

			if (additionalData != null)
			{
				if (additionalData.ContainsKey("discount"))
				{
					extraMessage = (string)additionalData["discount"];
                    // Stores the literal word "discount" under "reducerii", not the discount value
                    // read above.
                    PlayerPrefs.SetString("reducerii", "discount");
				}
				else if (additionalData.ContainsKey("bonusCredits"))
				{
					extraMessage = "BONUS CREDITS!";
				}
				else if (additionalData.ContainsKey("actionSelected"))
				{
					extraMessage = "Pressed ButtonId: " + additionalData["actionSelected"];
				}
			}
		}

		public void DeUndeEsteJucatorul()
		{
			// Any of the five codes that OperatorSIM recognises counts as ROMANIA; anything else,
			// including a code that was never read, gives STRAIN.
			if (operatorTel == "22603" || operatorTel == "22606" || operatorTel == "22601" || operatorTel == "22605" || operatorTel == "22610")
			{
				taraJucator = "ROMANIA";
				Debug.Log("<<<<<<<<<<<<<<<<JUCATORUL ESTE DIN ROMANIA");
			}
			else
			{
				taraJucator = "STRAIN";
				Debug.Log("<<<<<<<<<<<<<<<<JUCATORUL ESTE DIN STRAINATATE");
			}
		}
	}
}
